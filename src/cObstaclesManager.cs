/*
 * Registers with the master manager on waking and keeps the animation template object.
 */
using UnityEngine;

public class cObstaclesManager : MonoBehaviour
{
	[Tooltip("Holds the Animation with the character clips; screens copy it to animate a character.")]
	public GameObject m_AnimationTemplate;

	void Awake()
	{
		cMasterManager.GetInstance().m_ObstaclesManager = this;
	}
}
