/*
 * Hides the referenced button once the save data records that the player has liked the Facebook
 * page. The check runs on enable and whenever UpdateButton is called, and neither path shows the
 * button again.
 */
using UnityEngine;

public class cFBLikeButton : MonoBehaviour
{
	public GameObject m_FBLikeButton;

	void OnEnable()
	{
		if(m_FBLikeButton == null)
		{
			return;
		}

		if(cMasterManager.GetInstance().m_PlayerSave.GetSaveData().GetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_LIKED_FB_PAGE))
		{
			m_FBLikeButton.SetActive (false);
		}
	}

	public void UpdateButton()
	{
		if(m_FBLikeButton == null)
		{
			return;
		}
		
		if(cMasterManager.GetInstance().m_PlayerSave.GetSaveData().GetPlayerSetting(cSaveDataComponent_Player.ePlayerSettings.PLAYER_HAS_LIKED_FB_PAGE))
		{
			m_FBLikeButton.SetActive (false);
		}
	}
}
