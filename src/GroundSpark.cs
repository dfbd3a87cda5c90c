/*
 * Each time this object is enabled, spawns a new unrotated copy of spark at its position; nothing
 * here removes the copies.
 */
using UnityEngine;

public class GroundSpark : MonoBehaviour
{

    public GameObject spark;

	// Use this for initialization
	void Start ()
	{
	
	}

    void OnEnable()
    {
        Instantiate(spark, transform.position, Quaternion.Euler(0,0,0));
    }
	
}
