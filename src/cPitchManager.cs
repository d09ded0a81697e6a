/*
 * Holds the list of courts, tracks which are unlocked and which is equipped, and keeps that state
 * in line with the Soomla store inventory. Awake registers the manager and keeps it alive across
 * scene loads; Start reads the equipped court from the store and sets unlock flags, and a store
 * balance event unlocks courts as they are bought. Courts are also earned by owning enough
 * characters, and equipping a court rebuilds the footstep effects in the particles manager.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;
using ElneRex;

public class cPitchManager : MonoBehaviour
{
	public Shader m_CourtShader;
	public Shader m_FallBackCourtShader;

	[System.Serializable]
	public class cPitch
	{
		public string m_SoomlaID;
		public GameObject m_PitchSelectPrefab;		// prefab chosen from pitch select screen
		[HideInInspector]
		public bool m_Unlocked;
		public Material m_RunningMaterial;
		public Material m_LineWhite;
		public Material m_LineRed;
		public Material m_LineBlue;
	};

	public cPitch[] m_Pitches;
	[HideInInspector]
	public cPitch m_EquippedPitch;

	void Awake()
	{
		cMasterManager.GetInstance().m_PitchManager = this;
		DontDestroyOnLoad (this.gameObject);
	}

	void Start()
	{
		Soomla.Store.StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;

		//defaults
		m_Pitches[0].m_Unlocked = true;
		// The first court stays equipped if the store returns an ID that matches no entry.
		m_EquippedPitch = m_Pitches[0];

		string equippedPitch = string.Empty;
		try
		{
			// If this lookup throws NotEnoughGoodsException, the default court's ID is used and
			// that court is granted for free if not owned.
			equippedPitch = cMasterManager.GetInstance().m_StoreManager.GetEquippedItem("Courts");
		}
		catch(Soomla.Store.NotEnoughGoodsException)
		{
			equippedPitch = m_EquippedPitch.m_SoomlaID;

			cMasterManager.GetInstance().m_StoreManager.GiveItemForFreeIfNotOwned(equippedPitch, "Default Pitch", true, false);
		}

		// An empty ID grants the default court and returns early, so RecalculateNumUnlockedPitches
		// is skipped on this path.
		if( equippedPitch.Length == 0 )
		{
			cMasterManager.GetInstance().m_StoreManager.GiveItemForFreeIfNotOwned(m_EquippedPitch.m_SoomlaID, "Default Pitch", true, false);
			return;
		}

		int totalPitches = m_Pitches.Length;
		for( int i = 0; i < totalPitches; i++ )
		{
			if( string.Compare(equippedPitch, m_Pitches[i].m_SoomlaID) == 0 )
			{
				UnlockPitch( i );
				m_EquippedPitch = m_Pitches[i];
				break;
			}
		}
		// Unlocks every court the store reports as owned, not only the equipped one.
		RecalculateNumUnlockedPitches();
	}

    void OnDestroy()
    {
        
        Soomla.Store.StoreEvents.OnGoodBalanceChanged -= onGoodBalanceChanged;
    }

	/// <summary>
	/// Events with no good, a zero or negative balance, or a category other than Courts (compared
	/// ignoring case) are ignored. Every entry with the matching ID is unlocked.
	/// </summary>
	private void onGoodBalanceChanged(VirtualGood vg, int balance, int amountAdded)
	{
		if (vg == null) return;	
		if (balance <= 0) return;

		VirtualCategory cat = StoreInfo.GetCategoryForVirtualGood(vg.ItemId);

		if (cat == null)
			return;
		if( string.Compare(cat.Name, "Courts", true) == 0 )
		{
			int totalPitches = m_Pitches.Length;
			for( int i = 0; i < totalPitches; i++ )
			{
				if( string.Compare(vg.ItemId, m_Pitches[i].m_SoomlaID) == 0 )
				{
					UnlockPitch( i );
				}
			}
		}
	}

	public void RecalculateNumUnlockedPitches()
	{
		int totalPitches = m_Pitches.Length;

		ElneRex.Store.cFatStoreManager sc = cMasterManager.GetInstance().m_StoreManager;

		for( int i = 0; i < totalPitches; i++ )
		{
			if(sc.GetItemBalance( m_Pitches[i].m_SoomlaID ) > 0)
			{
				UnlockPitch( i );
			}
		}
	}

	/// <summary>
	/// Runs CheckForUnlocks first so courts earned through characters are counted.
	/// </summary>
	public int GetNumUnlockedPitches()
	{
		CheckForUnlocks();


		int numUnlockedPitches = 0;
		int totalPitches = m_Pitches.Length;
		for( int i = 0; i < totalPitches; i++ )
		{
			if( m_Pitches[i].m_Unlocked )
			{
				numUnlockedPitches++;
			}
		}

		return numUnlockedPitches;
	}

	/// <summary>
	/// A court's store cost is used as a character-count threshold: a locked court whose cost,
	/// truncated to int, is at most the number of unlocked characters is granted free and unlocked.
	/// Example: cost 3.0 with 3 characters unlocks it, cost 4.0 does not.
	/// </summary>
	public void CheckForUnlocks()
	{
		int charaterUnlockedAmount = cMasterManager.GetInstance().m_CharacterManager.GetNumUnlockedCharacters(true);
		int totalpitches = m_Pitches.Length;
		for( int i = 0; i < totalpitches; i++ )
		{
			if( m_Pitches[i].m_Unlocked ) continue;
			try
			{
				int cost = (int)cMasterManager.GetInstance().m_StoreManager.GetItemCostAsDouble( m_Pitches[i].m_SoomlaID );
				if( cost <= charaterUnlockedAmount )
				{
				    cMasterManager.GetInstance().m_StoreManager.GiveItemForFreeIfNotOwned(m_Pitches[i].m_SoomlaID, "Earned through character unlocked", false, false);
					UnlockPitch(i);
				}
			}
			catch
			{
				// Any store failure logs, refreshes the inventory and stops the loop, leaving
				// later courts unchecked until the next call.
				Debug.LogWarning("Need to reload Soomla Store!");
				SoomlaStore.RefreshInventory();
				break;
			}
		}
	}

	/// <summary>
	/// Equips only when the ID matches and the court is owned; otherwise the equipped court stays.
	/// The footstep pool is rebuilt either way.
	/// </summary>
	public void EquipPitch( string soomlaID )
	{
		int totalpitches = m_Pitches.Length;
		for( int i = 0; i < totalpitches; i++ )
		{
			if( string.Compare(soomlaID, m_Pitches[i].m_SoomlaID) == 0 )
			{
				if( cMasterManager.GetInstance().m_StoreManager.GetItemBalance(soomlaID) > 0 )
				{
					cMasterManager.GetInstance().m_StoreManager.EquipItem(soomlaID, false);
					m_EquippedPitch = m_Pitches[i];
				}
				break;
			}
		}

		cMasterManager.GetInstance ().m_ParticlesManager.UpdateCourt ();
	}

	// called when entering the pitch screen, just as the pitch is being drawn
	public void EnteredPitchScreen()
	{

	}

	public void UpdatePitchModel()
	{
		cMasterManager.GetInstance().m_FieldManager.UpdatePitchMaterials();
	}

	/// <summary>
	/// Out-of-range indexes are ignored; the save data is updated only when a player save exists.
	/// </summary>
	private void UnlockPitch(int index)
	{
		if( index < m_Pitches.Length && index >= 0 )
		{
			m_Pitches[index].m_Unlocked = true;
			if( cMasterManager.GetInstance().m_PlayerSave != null )
				cMasterManager.GetInstance().m_PlayerSave.GetSaveData().SetPitchUnlocked(index);
		}
	}

	/// <summary>
	/// Swaps the shader on each court's running material, so every renderer sharing that material
	/// picks up the change.
	/// </summary>
	public void CheckFallBackShaders( bool showReflections )
	{
		for( int i = 0; i < m_Pitches.Length; i++ )
		{
			//if the player flips the graphics setting we need to change the shader we use for the fields.
			m_Pitches[i].m_RunningMaterial.shader = showReflections ? m_CourtShader : m_FallBackCourtShader;
		}
	}
}
