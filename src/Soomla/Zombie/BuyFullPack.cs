/*
 * A click buys the character_full_pack item from the store inventory.
 */
using UnityEngine;
using Soomla;
namespace Soomla.Zombie
{
	public class BuyFullPack : MonoBehaviour {
		
		void Start () {
		
		}
		
		void Update () {
		
		}
		
		void OnClick()
		{
			MonoBehaviour.print("Pack buy clicked");
			
			StoreInventory.BuyItem("character_full_pack");
			
		}
		
		
	}
}
