/*
 * Copies guiCopy's text every frame and sits just below it, one unit lower in z, to act as its
 * shadow.
 */
using UnityEngine;

public class ScoreShadow : MonoBehaviour {
	public GameObject guiCopy;
	private void Awake(){
		transform.position = new Vector3(guiCopy.transform.position.x, guiCopy.transform.position.y-0.005f , guiCopy.transform.position.z-1);
	}
	
	void Update(){
		guiText.text = guiCopy.guiText.text;
	}
}
