/*
 * Holds how the current run failed, NONE until SetFailedState is called, and registers itself with
 * the master manager on waking.
 */
using UnityEngine;

public class cRunManager : MonoBehaviour
{
	public enum eFailState
	{
		NONE,
		FAIL_PASS,
		FAIL_SHOOTING,
		FAIL_TIME
	}

	private eFailState m_FailState = eFailState.NONE;

	void Awake()
	{
		cMasterManager.GetInstance().m_RunManager = this;
	}

	public eFailState GetFailedState()
	{
		return m_FailState;
	}

	public void SetFailedState(eFailState failState)
	{
		m_FailState = failState;
	}
}
