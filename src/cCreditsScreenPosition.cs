/*
 * For the first second after being enabled, resets the rect's vertical anchored position to zero
 * every frame while keeping its x, overriding any other change to it during that time.
 */
using UnityEngine;

public class cCreditsScreenPosition : MonoBehaviour
{
	public RectTransform m_RectTransform;

	private float m_Timer = 1.0f;


	void OnEnable()
	{
		if(m_RectTransform != null)
		{
			m_RectTransform.anchoredPosition = new Vector2( m_RectTransform.anchoredPosition.x, 0.0f);
		}

		m_Timer = 1.0f;
	}

	// Update is called once per frame
	void Update ()
	{
		if(m_Timer > 0.0f)
		{
			m_Timer -= Time.deltaTime;

			m_RectTransform.anchoredPosition = new Vector2( m_RectTransform.anchoredPosition.x, 0.0f);
		}
	}
}
