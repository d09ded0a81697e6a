// Stand-in for the Soomla store, a billing service, not the service: the catalogue the game hands
// it, item balances and the equipped good of each category, held in memory. A market purchase is
// refused (unpaid); only a test's own call to SetMarketPays makes it pay.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public class VirtualCategory
	{
		public string Name;

		public VirtualCategory(string name)
		{
			Name = name;
		}
	}

	public class VirtualGood
	{
		public string Name;
		public string ItemId;
		public VirtualCategory Category;
		public double Price;

		public VirtualGood(string name, string itemId, VirtualCategory category, double price)
		{
			Name = name;
			ItemId = itemId;
			Category = category;
			Price = price;
		}
	}

	public interface IStoreAssets
	{
		VirtualGood[] GetGoods();
	}

	public class NotEnoughGoodsException : Exception
	{
		public NotEnoughGoodsException(string itemId) : base("Not enough of " + itemId)
		{
		}
	}

	public static class StoreEvents
	{
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged = delegate { };
	}

	public static class StoreInfo
	{
		internal static Dictionary<string, VirtualGood> m_Goods = new Dictionary<string, VirtualGood>();

		/// <summary>
		/// Throws KeyNotFoundException for an id that is not in the catalogue.
		/// </summary>
		public static VirtualGood GetItemByItemId(string itemId)
		{
			return m_Goods[itemId];
		}

		public static VirtualCategory GetCategoryForVirtualGood(string goodItemId)
		{
			return GetItemByItemId(goodItemId).Category;
		}
	}

	public static class StoreInventory
	{
		internal static Dictionary<string, int> m_Balances = new Dictionary<string, int>();
		internal static Dictionary<string, string> m_Equipped = new Dictionary<string, string>();

		public static int GetItemBalance(string itemId)
		{
			StoreInfo.GetItemByItemId(itemId);
			int balance;
			m_Balances.TryGetValue(itemId, out balance);
			return balance;
		}

		public static void GiveItem(string itemId, int amount)
		{
			int balance = GetItemBalance(itemId) + amount;
			m_Balances[itemId] = balance;
			StoreEvents.OnGoodBalanceChanged(StoreInfo.GetItemByItemId(itemId), balance, amount);
		}

		/// <summary>
		/// Goes to the market, which gives the item only when it is paid.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			StoreInfo.GetItemByItemId(itemId);
			if(SoomlaStore.m_bMarketPays)
			{
				GiveItem(itemId, 1);
			}
		}

		public static void EquipVirtualGood(string itemId)
		{
			if(GetItemBalance(itemId) <= 0)
			{
				throw new NotEnoughGoodsException(itemId);
			}
			m_Equipped[StoreInfo.GetCategoryForVirtualGood(itemId).Name] = itemId;
		}

		/// <summary>
		/// The id of the good equipped in the category, "" when none is.
		/// </summary>
		public static string GetEquippedItemId(string categoryName)
		{
			string itemId;
			return m_Equipped.TryGetValue(categoryName, out itemId) ? itemId : "";
		}
	}

	public static class SoomlaStore
	{
		internal static bool m_bMarketPays;

		/// <summary>
		/// Takes the game's catalogue and starts with an empty inventory and an unpaid market.
		/// </summary>
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.m_Goods.Clear();
			foreach(VirtualGood good in storeAssets.GetGoods())
			{
				StoreInfo.m_Goods[good.ItemId] = good;
			}
			StoreInventory.m_Balances.Clear();
			StoreInventory.m_Equipped.Clear();
			m_bMarketPays = false;
		}

		/// <summary>
		/// The balances are held here, so the market has nothing to restore.
		/// </summary>
		public static void RefreshInventory()
		{
		}

		/// <summary>
		/// For tests only: whether the market answers a purchase as paid.
		/// </summary>
		public static void SetMarketPays(bool pays)
		{
			m_bMarketPays = pays;
		}
	}
}
