/*
 * Tags a screen object with which page of the game it is.
 */
using UnityEngine;

public class cPage : MonoBehaviour
{
	public enum ePage
	{
		TITLE,
		CREDITS,
		CONTINUE,
		RESULTS,
		CHARACTER_UNLOCKED,
		SUGGESTED_PURCHASE
	}

	public ePage m_Page;
}
