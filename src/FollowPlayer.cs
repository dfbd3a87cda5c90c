/*
 * Each frame, moves this object to the position of the object tagged Player plus offset; the
 * player is looked up once in Awake.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Vector3 offset;
    private Transform player;

    void Awake ()
    {
        player = GameObject.FindGameObjectWithTag ("Player").transform;
    }

    void Update ()
    {
        transform.position = player.position + offset;
    }
}
