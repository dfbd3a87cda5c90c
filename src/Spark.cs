using UnityEngine;

/// <summary>
/// Short flash effect that is destroyed after 0.03 s.
/// </summary>
public class Spark : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 0.03f);
	}
}
