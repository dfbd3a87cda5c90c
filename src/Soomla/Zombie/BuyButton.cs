using UnityEngine;
using Soomla;
namespace Soomla.Zombie
{
	public class BuyButton : MonoBehaviour {
		
		void Start () {
		
		}
		
		/// <summary>
		/// Owned items get equipped and unowned ones bought; balances refresh before the button
		/// redraws, so it shows the new state.
		/// </summary>
		void OnClick()
		{
			Debug.Log("item name " + StoreManager.selectName);

			//	if in the inventory
			if( StoreInventory.GetItemBalance (StoreManager.selectName ) > 0 )
			{
				//	if not equipped
				if( !StoreInventory.IsVirtualGoodEquipped (StoreManager.selectName))
				{
					StoreInventory.EquipVirtualGood(StoreManager.selectName);
				}
			}
			else
			{
				//	if weapon is not in the inventory, buy it.
				StoreInventory.BuyItem(StoreManager.selectName );
			}
			
			StoreManager.UpdateStore();
			
			//update the button
			transform.parent.GetComponent <BigIcon>().ChangeButton();
		}
	}
}
