using UnityEngine;

/// <summary>
/// Holds every manager of the game; each registers itself here in its Awake.
/// </summary>
public class cMasterManager : MonoBehaviour
{
	private static cMasterManager m_Instance;

	public cAbovePlayerNumberManager m_AbovePlayerNumberManager;
	public ElneRex.UI.cBackButtonManager m_BackButtonManager;
	public cCharacterManager m_CharacterManager;
	public cDifficultyManager m_DifficultyManager;
	public cFieldManager m_FieldManager;
	public cGameManager m_GameManager;
	public cMultiplierManager m_MultiplierManager;
	public cObstaclesManager m_ObstaclesManager;
	public cParticlesManager m_ParticlesManager;
	public cPathManager m_PathManager;
	public cPitchManager m_PitchManager;
	public cSaveDataComponent_Player m_PlayerSave;
	public cRunManager m_RunManager;
	public ElneRex.FFSocial.cSocialManager m_SocialManager;
	public ElneRex.Store.cFatStoreManager m_StoreManager;
	public cTweakablesManager m_TweakablesManager;
	public cUIManager m_UIMAnager;

	void Awake()
	{
		m_Instance = this;
	}

	/// <summary>
	/// Null until the master manager has woken.
	/// </summary>
	public static cMasterManager GetInstance()
	{
		return m_Instance;
	}
}
