/*
 * Registers with the master manager on waking and always returns the same shared difficulty
 * object.
 */
using UnityEngine;

public class cDifficultyManager : MonoBehaviour
{
	public cRunDifficulty m_RunDifficulty = new cRunDifficulty();

	void Awake()
	{
		cMasterManager.GetInstance().m_DifficultyManager = this;
	}

	public cRunDifficulty GetRunDifficultySettings()
	{
		return m_RunDifficulty;
	}
}
