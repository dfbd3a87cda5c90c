/*
 * Keeps the store's buy button in step with the selected character. ChangeButton reads the item
 * balance for StoreManager.selectName: a positive balance shows the equip or equipped state, and
 * otherwise it shows the buy state with its label and coin icon. Start puts the outline on the
 * selected sprite and remembers the button's local position, which the buy state restores.
 * ChangeSprite moves the outline to a tapped icon and updates the shared selection and the saved
 * SelectedCharacter preference. ChangeButton also runs every frame, so the button tracks balance
 * changes made elsewhere.
 */
using UnityEngine;

namespace Soomla.Zombie
{
	public class BigIcon : MonoBehaviour
	{
		public GameObject selected;
		public UISprite outline;
		public GameObject buy;
		public GameObject buyLabel;
		public GameObject coinIcon;
		public GameObject slideUpgrade;
		public GameObject sold;
		Vector3 position;

		// Use this for initialization
		void Start ()
		{
			outline.transform.parent = selected.transform.parent.transform;
			outline.transform.position = selected.transform.position;
	
			StoreManager.selectName = selected.GetComponent<UISprite>().spriteName;
			// This position must be recorded before ChangeButton can move the button to x = -3.
			position = buy.gameObject.transform.localPosition;

			ChangeButton();
		}
	
		// Update is called once per frame
		void Update ()
		{	
			ChangeButton();
		}
	
		public void ChangeButton ()
		{
			if (StoreInventory.GetItemBalance (StoreManager.selectName) > 0) {
				buy.gameObject.transform.localPosition = new Vector3 (-3, position.y, position.z);
				buy.gameObject.transform.localScale = new Vector3 (1, 1, 1);
				buyLabel.SetActive (false);
				coinIcon.SetActive (false);
				slideUpgrade.SetActive (true);
				sold.SetActive (true);
				buy.GetComponent<UISprite> ().spriteName = "equip";

				// An equipped item overrides the plain equip sprite set just above.
				if (StoreInventory.IsVirtualGoodEquipped (StoreManager.selectName)) {
					buy.GetComponent<UISprite> ().spriteName = "equipped";
				} 

			} else {
				buy.SetActive (true);
				buyLabel.SetActive (true);
				coinIcon.SetActive (true);
				slideUpgrade.SetActive (false);
				sold.SetActive (false);
				buy.GetComponent<UISprite> ().spriteName = "buy";
				buy.gameObject.transform.localPosition = position;
				buy.gameObject.transform.localScale = new Vector3 (1, 1, 1);
			}
		}

		public void ChangeSprite (string str, GameObject obj)
		{
			print ("change sprite");
			outline.gameObject.SetActive (false);
			outline.gameObject.SetActive (true);
			outline.transform.parent = obj.transform.parent.transform;
			outline.gameObject.transform.position = obj.transform.position;
			StoreManager.selectName = str;
			GetComponent<UISprite> ().spriteName = str;
			PlayerPrefs.SetString("SelectedCharacter", str);
			ChangeButton ();
		}
	}
}
