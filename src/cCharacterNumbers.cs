using UnityEngine;

public class cCharacterNumbers : MonoBehaviour
{
	public GameObject[] m_ShirtNumbers;

	/// <summary>
	/// Only the main character shows its shirt numbers.
	/// </summary>
	public void SetupMainCharacter(bool bMainCharacter)
	{
		for(int i = 0; i < m_ShirtNumbers.Length; ++i)
		{
			m_ShirtNumbers[i].SetActive(bMainCharacter);
		}
	}
}
