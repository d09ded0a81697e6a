/*
 * When enabled, shows the higher of two scores: the player's high score on the named leaderboard,
 * or the score of the current run.
 */
using UnityEngine;
using TMPro;

public class cDisplayHighScore : MonoBehaviour
{
	public TextMeshProUGUI m_Text;
	public string m_LeaderboardName = "Main";

	void OnEnable()
	{
		if(cMasterManager.GetInstance().m_SocialManager == null)
		{	
			Debug.LogError("Can't find social player manager", gameObject);
			return;
		}

		if(cMasterManager.GetInstance().m_PlayerSave == null)
		{
			Debug.LogError("Player Save Data cant be found", gameObject);
			return;
		}

		// Falls back to a text component on the same object when none is assigned, and keeps it
		// for later enables.
		if(m_Text == null)
		{
			m_Text = GetComponent<TextMeshProUGUI>();
			if(m_Text == null)
			{
				Debug.LogError("Can't find Text Component", gameObject);
				return;
			}
		}

		int score = cMasterManager.GetInstance().m_PlayerSave.GetStatAsInt(cSaveDataComponent_Player.eStats.PLAYER_SCORE, cSaveDataComponent_Player.eStatType.RUN_STAT);
		int leaderboardHighScore = cMasterManager.GetInstance().m_SocialManager.GetMe().GetHighscore(m_LeaderboardName);

		// For example, a leaderboard score of 120 and a run score of 150 shows 150.
		if(leaderboardHighScore < score)
		{
			leaderboardHighScore = score;
		}
		
		m_Text.text = leaderboardHighScore.ToString();
	}
}
