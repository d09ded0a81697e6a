/*
 * When enabled, hides the referenced button if friends can't be invited without a Facebook login;
 * it never shows it again.
 */
using UnityEngine;

public class cFBInviteButton : MonoBehaviour
{
	public GameObject m_FBLikeButton;

	void OnEnable()
	{
		if(m_FBLikeButton == null)
		{
			return;
		}
		
		if(!ElneRex.FFSocial.cFacebookManager.GetInstance().CanInviteFriendsWithoutBeingLoggedIn())
		{
			m_FBLikeButton.SetActive (false);
		}
	}
}
