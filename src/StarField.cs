/*
 * Scatters a random number of star copies as children and keeps making one of them blink. Every
 * 0.2 s after a 1 s delay, the star hidden last is shown again and a random one is hidden. The
 * stack only ever holds that one hidden index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StarField : MonoBehaviour {
	
	public GameObject star;
	
	public GameObject player;
	
	public int low;
	public int high;
	
	private GameObject[] starList;
	private int starCount;
	
	Stack<int> hiddenStar;
	
	// Use this for initialization
	void Start () {
		if(low<=0) low = 20;
		if(high<=0) high = 40;
		
		// The int overload excludes high, so the defaults give 20 to 39 stars.
		starCount = Random.Range(low, high);

		starList = new GameObject[starCount];

		hiddenStar = new Stack<int>();
		// Seeding with 0 gives the first ChangeStar call an index to re-enable.
		hiddenStar.Push(0);
		
		
		for(int i = 0; i < starCount; i++) {
			starList[i] = Instantiate(star) as GameObject;
			// Positions fall at whole-number x from -11 to 18 and y from 0 to 11.
			starList[i].transform.position = new Vector3(Random.Range(0, 30) - 11, Random.Range(0, 12), 0);
			starList[i].transform.parent = transform;
		}
		
		
		InvokeRepeating("ChangeStar", 1.0f, 0.2f);

		
	}

	private void ChangeStar () {
			
			starList[hiddenStar.Peek()].SetActive(true);
			hiddenStar.Pop();
			hiddenStar.Push(Random.Range(0, starCount));
			starList[hiddenStar.Peek()].SetActive(false);
	}
}
