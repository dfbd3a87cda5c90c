/*
 * Each frame moves this object by the camera rig's movement times (1 - speedRate), so on screen it
 * scrolls at speedRate of the camera. With speedRate 0.25, a 4-unit camera move shifts it by 3
 * units.
 */
using UnityEngine;

public class ParalaxScrolling : MonoBehaviour
{
    private Transform mainCamera;

    private Vector3 prevPos;

    public float speedRate = 1.0f;

	// Use this for initialization
	void Start () 
    {
        // Follows the parent of the object named Main Camera, so that parent must exist.
        mainCamera = GameObject.Find("Main Camera").GetComponent<Transform>().parent;
        prevPos = mainCamera.position;
        GetComponent<ParalaxScrolling>().enabled = false;
        GetComponent<ParalaxScrolling>().enabled = true;

        
    }
	
    
	// Update is called once per frame
	void Update () 
    {
        Vector3 change = (mainCamera.position - prevPos) * (1 - speedRate);
        prevPos = mainCamera.position;
        gameObject.transform.position += change;

    }
}
