/*
 * Every 0.3 s, starting 0.5 s after Start, deactivates this object when its x distance to the
 * object named Player exceeds distance, and activates it otherwise; y is ignored.
 */
using UnityEngine;

public class DIsableFarObjects : MonoBehaviour
{
    private Transform playerT;
    public int distance = 40;
    void Start ()
    {
        playerT = GameObject.Find ("Player").transform;
        InvokeRepeating ("CheckPlayer", 0.5f, 0.3f);
    
    }

    void CheckPlayer ()
    {
        if (Mathf.Abs (playerT.transform.position.x - transform.position.x) > distance) {
            gameObject.SetActive (false);
        } else {
            gameObject.SetActive (true);
        }
    }
}
