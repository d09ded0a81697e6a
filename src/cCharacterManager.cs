/*
 * Registers itself with the master manager and listens to store balance changes so that it
 * remembers the last character given or bought. Whether a character is locked is read from its
 * store balance on each call, so the counts and the random pick always reflect the store as it is
 * now.
 */
using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;

public class cCharacterManager : MonoBehaviour
{
	[System.Serializable]
	public class cCharacterItem
	{
		public string m_SoomlaID;
		public GameObject m_CharacterPrefab;
		public Material m_ShirtMaterial;
		public Color[] m_TeamColours;
		public Color m_SkinColour;
		public Color m_HairColour;
		public int m_HeadType;
	}

	public cCharacterItem[] m_Characters;

	private cCharacterItem m_LastAwardedCharacter;

	void Awake()
	{
		cMasterManager.GetInstance().m_CharacterManager = this;
		// Unsubscribed in OnDestroy, so a destroyed manager is not called back.
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
	}

	void OnDestroy()
	{
		StoreEvents.OnGoodBalanceChanged -= onGoodBalanceChanged;
	}

	private void onGoodBalanceChanged(VirtualGood vg, int balance, int amountAdded)
	{
		cCharacterItem character = GetCharacter(vg.ItemId);
		// Only increases count, and only for ids in m_Characters, so courts and spent balances
		// leave the last awarded character as it was.
		if(amountAdded > 0 && character != null)
		{
			m_LastAwardedCharacter = character;
		}
	}

	private cCharacterItem GetCharacter(string soomlaID)
	{
		// Linear search that returns the first match, or null for an unknown id.
		for(int i = 0; i < m_Characters.Length; ++i)
		{
			if(m_Characters[i].m_SoomlaID == soomlaID)
			{
				return m_Characters[i];
			}
		}
		return null;
	}

	private bool IsUnlocked(cCharacterItem character)
	{
		// Unlocked means a store balance above 0.
		return cMasterManager.GetInstance().m_StoreManager.GetItemBalance(character.m_SoomlaID) > 0;
	}

	public int GetNumOfCharacters()
	{
		return m_Characters.Length;
	}

	/// <summary>
	/// Counts the characters owned in the store.
	/// </summary>
	public int GetNumUnlockedCharacters(bool bFromStore)
	{
		int numUnlocked = 0;
		for(int i = 0; i < m_Characters.Length; ++i)
		{
			if(IsUnlocked(m_Characters[i]))
			{
				numUnlocked++;
			}
		}
		return numUnlocked;
	}

	/// <summary>
	/// Null when every character is unlocked.
	/// </summary>
	public cCharacterItem GetRandomLockedCharacter()
	{
		List<cCharacterItem> locked = new List<cCharacterItem>();
		for(int i = 0; i < m_Characters.Length; ++i)
		{
			if(!IsUnlocked(m_Characters[i]))
			{
				locked.Add(m_Characters[i]);
			}
		}
		// Random.Range with ints excludes the maximum, so the index runs from 0 to Count - 1.
		return locked.Count > 0 ? locked[ Random.Range(0, locked.Count) ] : null;
	}

	/// <summary>
	/// The character whose balance last rose, null before any did.
	/// </summary>
	public cCharacterItem GetLastAwardedCharacter()
	{
		return m_LastAwardedCharacter;
	}

	/// <summary>
	/// Buys through the store, then tells the panel whether the character is now owned.
	/// </summary>
	public void PurchaseCharacter(string soomlaID, cSuggestedPurchase panel)
	{
		cMasterManager.GetInstance().m_StoreManager.BuyItem(soomlaID);
		// The balance is read after the purchase, so a purchase the store refuses makes the panel
		// show the character as not owned.
		panel.RefreshDisplay(cMasterManager.GetInstance().m_StoreManager.GetItemBalance(soomlaID) > 0);
	}
}
