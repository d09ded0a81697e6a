/*
 * Holds the character object placed on one obstacle.
 */
using UnityEngine;

public class cObstacle : MonoBehaviour
{
	public GameObject m_CharacterInstance;
}
