using UnityEngine;
using Soomla;

namespace Soomla.Zombie{
	/// <summary>
	/// Shop select button.
	/// Handles gray out.
	/// </summary>
	public class ShopSelectButton : MonoBehaviour {

		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
			// Grays out items with no owned balance unless they are the current selection.
			if(StoreInventory.GetItemBalance(GetComponent<UISprite>().spriteName)==0 && StoreManager.selectName!=GetComponent<UISprite>().spriteName) {
				GetComponent<UISprite>().color = new Color(0.6f, 0.6f, 0.6f, 1f);
			}

			// Run after the gray-out so the selected item is always shown at full colour.
			if(StoreManager.selectName ==GetComponent<UISprite>().spriteName) {
				GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			}
		}
	}
}
