/*
 * Groups the labels and the coin and gem objects of one achievement entry as public fields.
 */
using UnityEngine;

public class SingleAchievItem : MonoBehaviour {
	public UILabel name;
	public UILabel desc;
	public UILabel stat;
	public UILabel coin_count;
	public GameObject coin;
	public GameObject gem;
	// Use this for initialization
	void Start () {
	
	}
}
