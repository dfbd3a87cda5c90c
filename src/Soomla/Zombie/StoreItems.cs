using System.Collections.Generic;
using Soomla;
namespace Soomla.Zombie
{
	/// <summary>
	/// The shop's catalogue. Coins come first and gems second, the order StoreManager reads them
	/// in. Goods: the 17 characters, one weapon per icon name among StateManager.weaponMap's values,
	/// the life upgrade, and the character pack sold for real money. Prices are in coins.
	/// </summary>
	public class StoreItems : IStoreAssets {
		
		const string COIN = "currency_coin";
		const string GEM = "currency_gem";
		
		List<VirtualGood> goods = new List<VirtualGood>();
		
		List<string> characterIds = new List<string>();
		
		List<string> weaponIds = new List<string>();
		
		public StoreItems () {
			// "character 1" to "character 17", the names Player maps to its textures.
			for(int i = 1; i <= 17; i++)
			{
				characterIds.Add("character " + i);
				goods.Add(new VirtualGood("character " + i, COIN, 500));
			}
			
			// Several weapons share one icon, so each icon name is sold once.
			foreach(string icon in StateManager.weaponMap.Values)
			{
				if(!weaponIds.Contains(icon))
				{
					weaponIds.Add(icon);
					goods.Add(new VirtualGood(icon, COIN, 300));
				}
			}
			
			goods.Add(new VirtualGood("lifeupgrade", COIN, 1000));
			goods.Add(VirtualGood.SoldForRealMoney("character_full_pack"));
		}
		
		public VirtualCurrency[] Currencies {
			get { return new VirtualCurrency[] { new VirtualCurrency(COIN), new VirtualCurrency(GEM) }; }
		}
		
		public VirtualGood[] Goods {
			get { return goods.ToArray(); }
		}
		
		public VirtualCategory[] Categories {
			get {
				return new VirtualCategory[] {
					new VirtualCategory("characters", characterIds.ToArray()),
					new VirtualCategory("weapons", weaponIds.ToArray())
				};
			}
		}
	}
}
