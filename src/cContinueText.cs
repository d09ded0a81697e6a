/*
 * When enabled, fills a label with the localized continue message that matches how the last run
 * failed, as reported by the run manager.
 */
using UnityEngine;
using TMPro;

public class cContinueText : MonoBehaviour
{
	public TextMeshProUGUI m_Text;

	// Use this for initialization
	void OnEnable ()
	{
		if(m_Text)
		{
			// Fail states without a case below keep this placeholder text.
			string failReason = "Temp";
			switch(cMasterManager.GetInstance().m_RunManager.GetFailedState())
			{
			case cRunManager.eFailState.FAIL_PASS:
				failReason = I2.Loc.ScriptLocalization.In_Game_UI.ContinuePass ;
				break;
			case cRunManager.eFailState.FAIL_SHOOTING:
				failReason = I2.Loc.ScriptLocalization.In_Game_UI.ContinueShooting;
				break;
			case cRunManager.eFailState.FAIL_TIME:
				failReason = I2.Loc.ScriptLocalization.In_Game_UI.ContinueTime ;

				float amount = cMasterManager.GetInstance().m_TweakablesManager.m_TimeRewardForContinue;
				// The "[amount]" token is replaced with the tweakable time reward at one decimal
				// place, so 5 becomes "5.0".
				failReason = failReason.Replace("[amount]", amount.ToString("0.0"));
				break;
			}

			m_Text.SetText( failReason );
		}
	}
}
