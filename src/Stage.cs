using UnityEngine;

public class Stage : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// The button object's name must match a scene name.
	/// </summary>
	void OnClick() {
		print (gameObject.name + " clicked");
		Application.LoadLevel(gameObject.name);
	}
}
