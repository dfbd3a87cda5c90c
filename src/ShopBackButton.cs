/*
 * On click, reloads the scene that is loaded now.
 */
using UnityEngine;

public class ShopBackButton : MonoBehaviour {

	public GameObject[] enableList;
	public GameObject[] disableList;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick() {
		Application.LoadLevel(Application.loadedLevel);
	}
}
