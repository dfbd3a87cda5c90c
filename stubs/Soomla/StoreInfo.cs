// Plain stand-in for the Soomla store (a billing service), in memory: the catalogue the store was started with.
using System.Collections.Generic;

namespace Soomla
{
	public static class StoreInfo
	{
		static readonly List<VirtualCurrency> currencies = new List<VirtualCurrency>();
		static readonly List<VirtualGood> goods = new List<VirtualGood>();
		static readonly List<VirtualCategory> categories = new List<VirtualCategory>();

		public static IReadOnlyList<VirtualCurrency> Currencies { get { return currencies; } }
		public static IReadOnlyList<VirtualGood> Goods { get { return goods; } }

		internal static void Load(IStoreAssets assets)
		{
			Clear();
			currencies.AddRange(assets.Currencies);
			goods.AddRange(assets.Goods);
			categories.AddRange(assets.Categories);
		}

		internal static void Clear()
		{
			currencies.Clear();
			goods.Clear();
			categories.Clear();
		}

		internal static VirtualGood FindGood(string itemId)
		{
			return goods.Find(g => g.ItemId == itemId);
		}

		// The name of the good's category, or the good's own id when it has none.
		internal static string EquipGroup(string itemId)
		{
			foreach (VirtualCategory c in categories)
				if (System.Array.IndexOf(c.GoodItemIds, itemId) >= 0)
					return c.Name;
			return itemId;
		}
	}
}
