using UnityEngine;

public class cRandomiseHead : MonoBehaviour
{
	public bool m_bAllowRandom = true;
	public GameObject[] m_Heads;

	void Start()
	{
		if(m_bAllowRandom)
		{
			SetHead(Random.Range(0, m_Heads.Length));
		}
	}

	/// <summary>
	/// Shows the head at the index and hides the others.
	/// </summary>
	public void SetHead(int headType)
	{
		for(int i = 0; i < m_Heads.Length; ++i)
		{
			m_Heads[i].SetActive(i == headType);
		}
	}
}
