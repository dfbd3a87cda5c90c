/*
 * Loads the coin and gem balances, sets up the store, and keeps two labels showing them. Start
 * reads cached balances from PlayerPrefs, sets a default selected character, initializes the
 * StoreController, then schedules CallIt once after one second and MyUpdate every 0.2 seconds.
 * CallIt seeds a new player and rereads both balances. UpdateStore refreshes the static balances
 * after purchases, and MyUpdate only copies those statics into the labels.
 */
using UnityEngine;
using Soomla;
namespace Soomla.Zombie
{
	public class StoreManager : MonoBehaviour {
		
		public static int currencyBalance;
		
		public static int gemBalance;
		
		public static string selectName;
		
		public static string selectWeaponName;
		
		public UILabel coin;
		
		public UILabel gem;
		
		public int currentCharSelect = 0;
		
		static StoreEventHandler handler;
		
		// Use this for initialization
		public void Start () {
			currencyBalance = PlayerPrefs.GetInt("CurrencyBalance");
			
			gemBalance = PlayerPrefs.GetInt("GemBalance");
			
			if(PlayerPrefs.GetString ("SelectedCharacter").Length == 0)
			{
				PlayerPrefs.SetString("SelectedCharacter", "character 1");
			}
			
			
			handler = new StoreEventHandler();
			
			StoreController.Initialize(new StoreItems());
			
			StoreInventory.GetItemBalance ("character 1");
			
			Invoke ("CallIt",1);
			InvokeRepeating ("MyUpdate",1,0.2f);
			
		}
		
		public static void UpdateStore()
		{
			// Currency index 0 is read as coins and index 1 as gems, matching the coin and gem
			// labels.
			currencyBalance = StoreInventory.GetItemBalance( LocalStoreInfo.VirtualCurrencies[0].ItemId );
			gemBalance = StoreInventory.GetItemBalance( LocalStoreInfo.VirtualCurrencies[1].ItemId );
		}
		
		
		void MyUpdate()
		{
			coin.text = "" + currencyBalance;
			gem.text = "" + gemBalance;
			
		}
		
		void CallIt()
		{
			//first time user
			if(StoreInventory.GetItemBalance( LocalStoreInfo.VirtualCurrencies[0].ItemId ) <= 0 )
			{
				// A coin balance of zero or less counts as a new player, who is given 1000 coins,
				// 10 gems and character 1, equipped.
				currencyBalance = 1000;
				gemBalance = 10;
				PlayerPrefs.SetInt("CurrencyBalance",1000);
				StoreInventory.GiveItem(LocalStoreInfo.VirtualCurrencies[0].ItemId , currencyBalance);
				StoreInventory.GiveItem(LocalStoreInfo.VirtualCurrencies[1].ItemId , gemBalance);
				
				StoreInventory.GiveItem ("character 1",1);
				
				if(StoreInventory.GetItemBalance ("character 1") > 0)
				{
					if(!StoreInventory.IsVirtualGoodEquipped("character 1"))
					{
						StoreInventory.EquipVirtualGood("character 1");
					}
				}
				
				
				LocalStoreInfo.UpdateBalances();
				
			}
			
			currencyBalance = StoreInventory.GetItemBalance( LocalStoreInfo.VirtualCurrencies[0].ItemId );
			gemBalance = StoreInventory.GetItemBalance( LocalStoreInfo.VirtualCurrencies[1].ItemId );
			
			coin.text = "" + currencyBalance;
			gem.text = "" + gemBalance;
			
			Debug.Log ("\n\n\n\nvirtual goods count : " 
			           +LocalStoreInfo.VirtualGoods.Count 
			           + "currency " + currencyBalance);
			
		}
	}
}
