/*
 * When enabled, sets the referenced object active to m_bEnableObject if the game state matches
 * either configured state, and to the opposite value otherwise.
 */
using UnityEngine;

public class cEnableOnGameState : MonoBehaviour
{
	public GameObject m_ObjectToEnable;
	public cGameManager.eState m_EnableOnState = cGameManager.eState.ALLOW_NOTIFICATIONS_SCREEN;
	/// <summary>
	/// With the default of NONE here, a current state of NONE also counts as a match.
	/// </summary>
	public cGameManager.eState m_EnableOnSecondaryState = cGameManager.eState.NONE;
	public bool m_bEnableObject = true;
    public bool m_bDayCompleted = false;

	void OnEnable()
	{
		if(m_ObjectToEnable != null)
		{
			if(cMasterManager.GetInstance().m_GameManager.m_State == m_EnableOnState ||
			   cMasterManager.GetInstance().m_GameManager.m_State == m_EnableOnSecondaryState)
			{
                // When set, a matching state leaves the object as it was instead of changing it.
                if (m_bDayCompleted)
                {
                    return;
                }

				m_ObjectToEnable.SetActive(m_bEnableObject);
			}
			else
			{
				m_ObjectToEnable.SetActive(!m_bEnableObject);
			}
		}
		else
		{
			Debug.LogError("Missing reference: " + gameObject.name);
		}
	}
}
