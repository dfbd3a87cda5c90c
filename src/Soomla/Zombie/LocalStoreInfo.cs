using System.Collections.Generic;
using Soomla;
namespace Soomla.Zombie
{
	/// <summary>
	/// The game's own copy of the catalogue, filled when the store is ready. Balances keeps the
	/// balances read at the last UpdateBalances.
	/// </summary>
	public static class LocalStoreInfo {
		
		public static List<VirtualCurrency> VirtualCurrencies = new List<VirtualCurrency>();
		
		public static List<VirtualGood> VirtualGoods = new List<VirtualGood>();
		
		public static Dictionary<string, int> Balances = new Dictionary<string, int>();
		
		/// <summary>
		/// Clears first, so the store being ready again does not list its items twice.
		/// </summary>
		public static void Init()
		{
			VirtualCurrencies.Clear();
			VirtualCurrencies.AddRange(StoreInfo.Currencies);
			VirtualGoods.Clear();
			VirtualGoods.AddRange(StoreInfo.Goods);
			
			UpdateBalances();
		}
		
		public static void UpdateBalances()
		{
			Balances.Clear();
			foreach(VirtualCurrency c in VirtualCurrencies)
			{
				Balances[c.ItemId] = StoreInventory.GetItemBalance(c.ItemId);
			}
			foreach(VirtualGood g in VirtualGoods)
			{
				Balances[g.ItemId] = StoreInventory.GetItemBalance(g.ItemId);
			}
		}
	}
}
