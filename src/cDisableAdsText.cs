using UnityEngine;
using TMPro;

public class cDisableAdsText : MonoBehaviour
{
	public TextMeshProUGUI m_DisableText;

	void OnEnable()
	{
		UpdateButtonText();
	}

	public void UpdateButtonText()
	{
		if(m_DisableText != null)
		{
			int reward = AdFrameworkInterface.GetInstance().GetRewardForNonPremiumCurrency("DisableAds");
			//If there's no sync, default it to 1 coin so it makes sense when they don't have an internet connection
			reward = reward == 0? 1 : reward;

			m_DisableText.text = I2.Loc.ScriptLocalization.In_Game_UI.AdvertsDisable;
			m_DisableText.text = m_DisableText.text.Replace("[amount]", reward.ToString());
		}
	}
}
