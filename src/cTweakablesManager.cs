/*
 * Holds tuning values for continues and points, and registers itself with the master manager on
 * waking.
 */
using UnityEngine;

public class cTweakablesManager : MonoBehaviour
{
	[Header("Continue")]
	public float m_TimeRewardForContinue = 5.0f;

	[Header("Points")]
	public int m_PointsPass = 1;
	public int m_PointsGoldShot = 3;
	public int m_PointsGreenShot = 2;

	void Awake()
	{
		cMasterManager.GetInstance().m_TweakablesManager = this;
	}
}
