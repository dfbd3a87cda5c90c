using UnityEngine;
using Soomla.Zombie;
using Soomla;

namespace Soomla.Zombie{
	/// <summary>
	/// Shop select weapon.
	/// Handles gray out.
	/// </summary>
	public class ShopSelectWeapon : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			if(StoreInventory.GetItemBalance(GetComponent<UISprite>().spriteName)==0 && StoreManager.selectName!=GetComponent<UISprite>().spriteName) {
				GetComponent<UISprite>().color = new Color(0.6f, 0.6f, 0.6f, 1f);
			}

			if(StoreManager.selectName ==GetComponent<UISprite>().spriteName) {
				GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			}
		}

		void OnClick() {
		}
	}
}
