// Plain stand-ins for the maker's social services, not the services: Facebook, a sign-in service,
// allows no invite without a login, and the leaderboard holds no best score, unless a test's or the
// start's own call sets one.
using System.Collections.Generic;
using UnityEngine;

namespace ElneRex.FFSocial
{
	public class cFacebookManager
	{
		private static cFacebookManager m_Instance = new cFacebookManager();
		public bool m_bCanInviteWithoutLogin;

		public static cFacebookManager GetInstance()
		{
			return m_Instance;
		}

		public bool CanInviteFriendsWithoutBeingLoggedIn()
		{
			return m_bCanInviteWithoutLogin;
		}
	}

	public class cSocialPlayer
	{
		private Dictionary<string, int> m_Highscores = new Dictionary<string, int>();

		/// <summary>
		/// The player's best on the leaderboard, 0 until the service has one.
		/// </summary>
		public int GetHighscore(string leaderboardName)
		{
			int highscore;
			m_Highscores.TryGetValue(leaderboardName, out highscore);
			return highscore;
		}

		public void SetHighscore(string leaderboardName, int highscore)
		{
			m_Highscores[leaderboardName] = highscore;
		}
	}

	public class cSocialManager : MonoBehaviour
	{
		private cSocialPlayer m_Me = new cSocialPlayer();

		public cSocialPlayer GetMe()
		{
			return m_Me;
		}
	}
}
