/*
 * Moves this object to the world point under the mouse when the left button goes down. After
 * release it parks the object far away at (1000, 1000) 0.1 seconds later, unless a new press
 * cancels that.
 */
using UnityEngine;

public class MyTouchObject : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
    {
	
	}

    void DisableIt()
    {
        transform.position = new Vector3(1000, 1000, 0);     
    }
	
	// Update is called once per frame
	void Update () 
    {
	    if(Input.GetMouseButtonDown(0))
        {
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            CancelInvoke();    
        }

        if(Input.GetMouseButtonUp(0))
        {
            Invoke("DisableIt", 0.1f);
        }

	}
}
