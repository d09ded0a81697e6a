/*
 * Registers with the master manager on waking and owns one in-memory save data object, whose stats
 * it reads as ints or floats.
 */
using UnityEngine;

/// <summary>
/// The player's save, held in memory.
/// </summary>
public class cSaveDataComponent_Player : MonoBehaviour
{
	public enum eStats
	{
		PLAYER_SCORE,
		PLAYER_PASSES,
		GOLDEN_GOALS,
		GREEN_GOALS,
		TIME_LEFT,
		LEVELS_COMPLETED
	}

	public enum eStatType
	{
		RUN_STAT
	}

	public enum ePlayerSettings
	{
		PLAYER_HAS_LIKED_FB_PAGE
	}

	private cPlayerSaveData m_SaveData = new cPlayerSaveData();

	void Awake()
	{
		cMasterManager.GetInstance().m_PlayerSave = this;
	}

	public cPlayerSaveData GetSaveData()
	{
		return m_SaveData;
	}

	public int GetStatAsInt(eStats stat, eStatType statType)
	{
		// The cast truncates toward zero, so 42.9 gives 42 and -1.5 gives -1.
		return (int)m_SaveData.GetStat(stat, statType);
	}

	public float GetStatAsFloat(eStats stat, eStatType statType)
	{
		return m_SaveData.GetStat(stat, statType);
	}
}
