// Plain stand-in for the Soomla store (a billing service), in memory: balances and equipped goods for the run; the market never takes real money.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
	public static class StoreInventory
	{
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();
		// Equip group (category name, or the good's id) -> the equipped good's id.
		static readonly Dictionary<string, string> equipped = new Dictionary<string, string>();

		public static int GetItemBalance(string itemId)
		{
			int n;
			return itemId != null && balances.TryGetValue(itemId, out n) ? n : 0;
		}

		public static void GiveItem(string itemId, int amount)
		{
			balances[itemId] = GetItemBalance(itemId) + amount;
		}

		public static void TakeItem(string itemId, int amount)
		{
			balances[itemId] = System.Math.Max(0, GetItemBalance(itemId) - amount);
		}

		// A good priced in a currency is bought when the balance covers the price; a good sold for
		// real money goes to the market, which always answers unpaid.
		public static void BuyItem(string itemId)
		{
			VirtualGood good = StoreInfo.FindGood(itemId);
			if (good == null) {
				Debug.Log("store: no good " + itemId + " in the catalogue, nothing bought");
				return;
			}
			if (good.ForRealMoney) {
				Debug.Log("store: the market did not take payment for " + itemId + ", nothing given");
				return;
			}
			if (GetItemBalance(good.CurrencyItemId) < good.Price)
				throw new InsufficientFundsException(itemId, good.CurrencyItemId);
			TakeItem(good.CurrencyItemId, good.Price);
			GiveItem(itemId, 1);
		}

		// Only an owned good of the catalogue is equipped; it unequips the others of its category.
		public static void EquipVirtualGood(string itemId)
		{
			if (StoreInfo.FindGood(itemId) == null || GetItemBalance(itemId) <= 0) {
				Debug.Log("store: " + itemId + " is not owned, not equipped");
				return;
			}
			equipped[StoreInfo.EquipGroup(itemId)] = itemId;
		}

		public static bool IsVirtualGoodEquipped(string itemId)
		{
			string id;
			return itemId != null && equipped.TryGetValue(StoreInfo.EquipGroup(itemId), out id) && id == itemId;
		}

		// Engine.Reset: clears balances, equipped goods, the catalogue and the ready handlers.
		internal static void Reset()
		{
			balances.Clear();
			equipped.Clear();
			StoreInfo.Clear();
			StoreController.ClearHandlers();
		}
	}
}
