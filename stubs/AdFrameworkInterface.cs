// Stand-in for the ad framework, an ad service, not the service: no reward is synced (0) unless a
// test's own call sets one.
using System.Collections.Generic;

public class AdFrameworkInterface
{
	private static AdFrameworkInterface m_Instance = new AdFrameworkInterface();
	private Dictionary<string, int> m_Rewards = new Dictionary<string, int>();

	public static AdFrameworkInterface GetInstance()
	{
		return m_Instance;
	}

	public int GetRewardForNonPremiumCurrency(string rewardName)
	{
		int reward;
		m_Rewards.TryGetValue(rewardName, out reward);
		return reward;
	}

	public void SetRewardForNonPremiumCurrency(string rewardName, int reward)
	{
		m_Rewards[rewardName] = reward;
	}
}
