/*
 * Shows the number of unlocked characters against the total, such as "3/10", and refreshes it
 * every half second while enabled.
 */
using UnityEngine;
using TMPro;

public class cDisplayNumUnlockedCharacters : MonoBehaviour
{
	[Header("Display")]
	public TextMeshProUGUI m_Text;

	private const float m_UpdateFrequency = 0.5f;
	private float m_UpdateTimer;

	void OnEnable()
	{
		// Starting the timer at the full interval makes the first Update refresh the text
		// immediately.
		m_UpdateTimer = m_UpdateFrequency;
	}

	void Update()
	{
		m_UpdateTimer += Time.deltaTime;
		if(m_UpdateTimer >= m_UpdateFrequency)
		{
			if(m_Text == null)
			{
				m_Text = GetComponent<TextMeshProUGUI>();
				if(m_Text == null)
				{
					Debug.LogError("Text Mesh Pro Component not attached", gameObject);
					return;
				}
			}
			
			int num = cMasterManager.GetInstance().m_CharacterManager.GetNumUnlockedCharacters(true);
			int total = cMasterManager.GetInstance().m_CharacterManager.GetNumOfCharacters();

			m_Text.SetText( "{0}/{1}", num, total );
			
			// The timer is reset only after a successful refresh; a missing text component returns
			// before this point, so each later frame retries.
			m_UpdateTimer = 0.0f;
		}
	}
}
