// Small replacement for the maker's store manager, not the maker's code: the store calls the game
// makes, each passed through to the Soomla stand-in.
using System.Globalization;
using Soomla.Store;
using UnityEngine;

namespace ElneRex.Store
{
	public class cFatStoreManager : MonoBehaviour
	{
		public string GetEquippedItem(string category)
		{
			return StoreInventory.GetEquippedItemId(category);
		}

		public void GiveItemForFreeIfNotOwned(string itemId, string reason, bool equip, bool bShowPopup)
		{
			if(GetItemBalance(itemId) <= 0)
			{
				Debug.Log("Given " + itemId + ": " + reason);
				StoreInventory.GiveItem(itemId, 1);
			}
			if(equip)
			{
				EquipItem(itemId, bShowPopup);
			}
		}

		public int GetItemBalance(string itemId)
		{
			return StoreInventory.GetItemBalance(itemId);
		}

		public double GetItemCostAsDouble(string itemId)
		{
			return StoreInfo.GetItemByItemId(itemId).Price;
		}

		/// <summary>
		/// Throws NotEnoughGoodsException when the item is not owned.
		/// </summary>
		public void EquipItem(string itemId, bool bShowPopup)
		{
			StoreInventory.EquipVirtualGood(itemId);
		}

		public string GetItemName(string itemId, bool bPlural)
		{
			return StoreInfo.GetItemByItemId(itemId).Name;
		}

		/// <summary>
		/// The price as text, or the fallback when the item has none.
		/// </summary>
		public string GetItemCost(string itemId, string fallback)
		{
			double price = GetItemCostAsDouble(itemId);
			return price > 0.0 ? price.ToString(CultureInfo.InvariantCulture) : fallback;
		}

		public void BuyItem(string itemId)
		{
			StoreInventory.BuyItem(itemId);
		}
	}
}
