using UnityEngine;
using System.Collections;

/// <summary>
/// Kill zone: anything entering is destroyed with a splash effect, and losing the player reloads
/// the scene.
/// </summary>
public class Remover : MonoBehaviour {

	public GameObject splash;

	void OnTriggerEnter2D (Collider2D col){
		if (col.gameObject.tag == "Player") {
			// Camera follow is stopped before the player is destroyed so nothing keeps tracking a
			// missing target. CameraShake moved it to the camera's parent.
			GameObject.FindGameObjectWithTag ("MainCamera").transform.parent.GetComponent<CameraFollow>().enabled = false;
			// Find sees only an active health bar.
			if (GameObject.FindGameObjectWithTag ("HealthBar") != null) {
				GameObject.FindGameObjectWithTag ("HealthBar").SetActive(false);
			}
			Instantiate(splash,col.transform.position,transform.rotation);
			Destroy(col.gameObject);
			StartCoroutine("ReloadGame");
		} else {
			Instantiate(splash,col.transform.position,transform.rotation);
			Destroy(col.gameObject);
		}
	}

	IEnumerator ReloadGame(){
		// The 2 second delay lets the splash play before the scene reloads.
		yield return new WaitForSeconds(2);
		Application.LoadLevel(Application.loadedLevel);
	}
}
