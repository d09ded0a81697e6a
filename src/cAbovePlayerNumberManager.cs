/*
 * Keeps a fixed pool of floating text labels shown above obstacle characters, plus one tutorial
 * arrow. Awake registers the pool with the master manager and hides every label. ShowText claims
 * the first hidden label and returns its slot index, which callers later hand to TakeBackNumber.
 * GatherNumbers hides all labels at once.
 */
using UnityEngine;
using TMPro;

public class cAbovePlayerNumberManager : MonoBehaviour
{
	public TextMeshPro[] m_Texts;
	public GameObject m_TutorialArrow;

	private Animation[] m_Animations;

	void Awake()
	{
		cMasterManager.GetInstance().m_AbovePlayerNumberManager = this;
		
		m_Animations = new Animation[ m_Texts.Length ];
		for(int i = 0; i < m_Texts.Length; ++i)
		{
			m_Texts[i].gameObject.SetActive(false);
			// Each label's Animation is looked up once here, from the label or its parents, so
			// that m_Animations and m_Texts share the same slot index.
			m_Animations[i] = m_Texts[i].GetComponentInParent<Animation>();
		}
	}

	public int ShowText( cObstacle obstacle, string text )
	{
		for(int i = 0; i < m_Texts.Length; ++i)
		{
			// A slot is free while its label object is inactive; when every slot is busy the loop
			// ends and -1 is returned.
			if(!m_Texts[i].gameObject.activeSelf)
			{
				m_Texts[i].SetText(text);
				m_Texts[i].transform.parent.localPosition = obstacle.m_CharacterInstance.transform.position;
				m_Texts[i].transform.parent.localEulerAngles = new Vector3( 0.0f, 180.0f, 0.0f);
				m_Animations[i].Play ("AboveNumberEnter");
				return i;
			}
		}
		
		return -1;
	}
	
	public void GatherNumbers()
	{
		for(int i = 0; i < m_Texts.Length; ++i)
		{
			TakeBackNumber(i, true);
		}
	}
	
	public void TakeBackNumber(int index, bool instant)
	{
		// Out-of-range indices are ignored, including the -1 returned by a full pool, so that
		// value can be passed back with no effect.
		if(index >= 0 && index < m_Texts.Length)
		{
			if(instant)
			{
				m_Texts[index].gameObject.SetActive(false);
			}
			else
			{
				m_Animations[index].Play("AboveNumberExit");
			}
		}
	}

	public void ShowTutorialArrow( Vector3 position )
	{
		m_TutorialArrow.transform.position = position;
		m_TutorialArrow.SetActive(true);
	}
	
	public void HideTutorialArrow()
	{
		m_TutorialArrow.SetActive(false);
	}
}
