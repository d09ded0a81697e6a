/*
 * Registers with the master manager on waking and reports whether any listed page of a given type
 * is active in the hierarchy.
 */
using UnityEngine;

public class cUIManager : MonoBehaviour
{
	public cPage[] m_Pages;

	void Awake()
	{
		cMasterManager.GetInstance().m_UIMAnager = this;
	}

	public bool IsPageActive(cPage.ePage page)
	{
		for(int i = 0; i < m_Pages.Length; ++i)
		{
			if(m_Pages[i].m_Page == page && m_Pages[i].gameObject.activeInHierarchy)
			{
				return true;
			}
		}
		return false;
	}
}
