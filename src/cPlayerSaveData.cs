/*
 * Keeps the player's stats in a table indexed by stat type and stat, one flag per player setting,
 * and a list of unlocked pitch indices, all in memory and starting at zero or false.
 */
using System;
using System.Collections.Generic;

public class cPlayerSaveData
{
	/// <summary>
	/// Sized from the enum counts, which is 1 type by 6 stats, or 6 floats; casting an enum to an
	/// index relies on values running from 0 without gaps.
	/// </summary>
	private float[,] m_Stats = new float[ Enum.GetValues(typeof(cSaveDataComponent_Player.eStatType)).Length, Enum.GetValues(typeof(cSaveDataComponent_Player.eStats)).Length ];
	private bool[] m_PlayerSettings = new bool[ Enum.GetValues(typeof(cSaveDataComponent_Player.ePlayerSettings)).Length ];
	private List<int> m_UnlockedPitches = new List<int>();

	public float GetStat(cSaveDataComponent_Player.eStats stat, cSaveDataComponent_Player.eStatType statType)
	{
		return m_Stats[ (int)statType, (int)stat ];
	}

	public void SetStat(cSaveDataComponent_Player.eStats stat, cSaveDataComponent_Player.eStatType statType, float value)
	{
		m_Stats[ (int)statType, (int)stat ] = value;
	}

	public bool GetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings setting)
	{
		return m_PlayerSettings[ (int)setting ];
	}

	public void SetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings setting, bool value)
	{
		m_PlayerSettings[ (int)setting ] = value;
	}

	public void SetPitchUnlocked(int index)
	{
		// Duplicates are ignored, so each index is listed once.
		if(!m_UnlockedPitches.Contains(index))
		{
			m_UnlockedPitches.Add(index);
		}
	}
}
