/*
 * Registers with the master manager on waking and reports a multiplier count that starts at 1.
 */
using UnityEngine;

public class cMultiplierManager : MonoBehaviour
{
	public int m_MultiplierCount = 1;

	void Awake()
	{
		cMasterManager.GetInstance().m_MultiplierManager = this;
	}

	public int GetMultiplierCount()
	{
		return m_MultiplierCount;
	}
}
