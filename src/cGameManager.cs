/*
 * Holds the game's current state, NONE until set, and registers with the master manager.
 */
using UnityEngine;

public class cGameManager : MonoBehaviour
{
	public enum eState
	{
		NONE,
		ALLOW_NOTIFICATIONS_SCREEN,
		TITLE_SCREEN
	}

	public eState m_State = eState.NONE;

	void Awake()
	{
		cMasterManager.GetInstance().m_GameManager = this;
	}
}
