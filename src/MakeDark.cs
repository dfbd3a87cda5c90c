/*
 * Blackens this sprite when a LevelManager object exists and marks a dark level; otherwise the
 * colour stays unchanged.
 */
using UnityEngine;

public class MakeDark : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject lmObject = GameObject.Find ("LevelManager");
		LevelManager lm = lmObject != null ? lmObject.GetComponent <LevelManager>() : null;
		if( lm != null )
		{
			if( lm.isDarkLevel == true ) 
			{
				gameObject.GetComponent <SpriteRenderer>().color = new Color(0,0,0,1);
			}
		}
	}
}
