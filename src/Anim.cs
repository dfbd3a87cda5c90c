using UnityEngine;

public class Anim : MonoBehaviour {
	public GameObject walk;
	public GameObject player;

	public Texture2D[] skin;

	public Material charMaterial;
	public Material weapon;

	// Use this for initialization
	void Start () {
		// Needs at least two textures. Changing a shared material's texture changes it for every
		// renderer using it.
		charMaterial.mainTexture = skin[0];
		weapon.mainTexture = skin[1];
	}
	// Update is called once per frame
	void Update () {
	}
}
