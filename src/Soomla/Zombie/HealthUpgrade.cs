/*
 * Sells life upgrades for gems: a click while the balance is below value grants value upgrades and
 * takes value gems, and the button hides once the balance reaches value.
 */
using UnityEngine;
using Soomla;
namespace Soomla.Zombie
{
	public class HealthUpgrade : MonoBehaviour {
		
		public int value = -1;
		
		void Start () {
		
		}
		
		void Update () {
			if(StoreInventory.GetItemBalance("lifeupgrade") >= value)
			{
				gameObject.SetActive(false);
			}
		}
		
		void OnClick()
		{
			if(StoreInventory.GetItemBalance("lifeupgrade") < value)
			{
				StoreInventory.GiveItem("lifeupgrade",value );
				StoreInventory.TakeItem("currency_gem",value );
				
				StoreManager.UpdateStore();
			}
		}
		
	}
}
