/*
 * Hides every fly object on start. A coroutine then switches them back on one at a time in array
 * order, waiting a random 0.5 to 1.5 s after each, and ends after the last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlyManager : MonoBehaviour
{

    public GameObject[] fly;
    void Start ()
    {
        for (int i = 0; i < fly.Length; i++) {
            fly [i].SetActive (false);
        }
        StartCoroutine (FlySwitcher ());
    }

    void Update ()
    {
	
    }

    public IEnumerator FlySwitcher ()
    {
        for (int i = 0; i < fly.Length; i++) {
            fly [i].SetActive (true);
            yield return  new WaitForSeconds (Random.Range (0.5f, 1.5f));
        }
	
    }
}
