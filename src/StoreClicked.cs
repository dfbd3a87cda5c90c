using UnityEngine;

public class StoreClicked : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick()
	{
		// NGUI click handler; the "shop" scene must be in the build settings to load.
		Application.LoadLevel("shop");
		
	}
}
