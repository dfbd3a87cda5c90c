using UnityEngine;

public class PlayAnim : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Hides the inherited name. Reads through a PlayAnim reference get this field.
    /// </summary>
    public string name;
	
	// Update is called once per frame
	void Update () {
	}
}
