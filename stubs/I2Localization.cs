// Stand-in for I2 Localization, not the package: the script terms the game reads, looked up in an
// English term table.
using System.Collections.Generic;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static readonly Dictionary<string, string> m_English = new Dictionary<string, string>
		{
			{ "In Game UI/ContinuePass", "Intercepted! Continue the run?" },
			{ "In Game UI/ContinueShooting", "Missed the shot! Continue the run?" },
			{ "In Game UI/ContinueTime", "Out of time! Continue with [amount] more seconds?" },
			{ "In Game UI/AdvertsDisable", "Disable adverts: [amount]" },
		};

		public static string GetTranslation(string term)
		{
			// Always gives the English text, unlike I2 Localization, which translates into the
			// current language.
			return m_English[term];
		}
	}

	public static class ScriptLocalization
	{
		public static class In_Game_UI
		{
			public static string ContinuePass { get { return LocalizationManager.GetTranslation("In Game UI/ContinuePass"); } }
			public static string ContinueShooting { get { return LocalizationManager.GetTranslation("In Game UI/ContinueShooting"); } }
			public static string ContinueTime { get { return LocalizationManager.GetTranslation("In Game UI/ContinueTime"); } }
			public static string AdvertsDisable { get { return LocalizationManager.GetTranslation("In Game UI/AdvertsDisable"); } }
		}
	}
}
