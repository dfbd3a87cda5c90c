/*
 * On start, activates each body part, pushes it 250 to 550 sideways and 650 to 750 up, spins this
 * object to a random angle, and destroys it after 0.7 to 1 s.
 */
using UnityEngine;

public class ExplodeBlood : MonoBehaviour
{
    public Rigidbody2D[] bodyPart;
    void Start ()
    {
        Explode ();
    }

    void Explode ()
    {
        for (int i = 0; i < bodyPart.Length; i++) {
            bodyPart [i].gameObject.SetActive (true);
            Vector2 force = new Vector2 (Random.Range (250f, 550f), Random.Range (650f, 750f));
            // Random.Range(1, 10) yields 1 to 9, and four of those nine are even, so a part goes
            // left with odds of 4 in 9.
            if (Random.Range (1, 10) % 2 == 0) {
                force.x = -force.x;
            }
            bodyPart [i].AddForce (force);
        }
        transform.rotation = Quaternion.Euler (0, 0, Random.Range (0f, 360f));
        Destroy (gameObject,Random.Range(0.7f,1f));
    }

    void Cleanup ()
    {
        Destroy (gameObject);
    }
}
