using UnityEngine;

public class Fog : MonoBehaviour
{
    private Transform player;
    // Use this for initialization
    void Start ()
    {
        player = GameObject.Find ("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update ()
    {
        // Tracks only the player's x; its own height and depth stay fixed.
        transform.position = new Vector3 (player.position.x, transform.position.y, transform.position.z);
    }
}
