// Stand-in for TextMeshPro, not the package: text components that hold what the game writes to
// them, without drawing it.
using System.Globalization;
using UnityEngine;

namespace TMPro
{
	public class TMP_Text : MonoBehaviour
	{
		public string text = "";

		public void SetText(string sourceText)
		{
			text = sourceText;
		}

		/// <summary>
		/// Fills {0} and {1}, e.g. "{0}/{1}" with 7 and 20 gives "7/20".
		/// </summary>
		public void SetText(string sourceText, float arg0, float arg1)
		{
			text = string.Format(CultureInfo.InvariantCulture, sourceText, arg0, arg1);
		}
	}

	public class TextMeshPro : TMP_Text
	{
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}
}
