/*
 * Relays ground contact from a child trigger to the parent Boss. Entering a ground trigger sets
 * onGround and clears onJump. Leaving one, for the jumping type only, gives the boss gravity scale
 * 1 and a single upward push, then sets onJump. A solid collision with ground also resets gravity
 * scale to 1.
 */
using UnityEngine;

public class ChildColBoss : MonoBehaviour
{

    private Boss zombieB;
    void Start ()
    {
        zombieB = transform.parent.GetComponent<Boss> ();
    
    }

    void OnTriggerEnter2D (Collider2D col)
    {
        if (col.tag == "ground") {
            zombieB.onGround = true;
            zombieB.onJump = false;
            if (zombieB.type == Boss.ZombieType.ZombieJump) {

            }
        }

    }

    void OnTriggerExit2D (Collider2D col)
    {

        if (col.tag == "ground" && zombieB.type == Boss.ZombieType.ZombieJump) {
            // onJump stays set until the next ground entry clears it, so further exits while
            // airborne add no second push.
            if (zombieB.onJump) {
                return;
            }
            zombieB.onGround = false;
            zombieB.rigidbody2D.gravityScale = 1f;
            // The x push is 20 × mass in the sign of the current x velocity (+1 when standing):
            // mass 2 moving left gives (-40, 1500).
            zombieB.rigidbody2D.AddForce (new Vector2 (20f * Mathf.Sign (zombieB.rigidbody2D.velocity.x) * zombieB.rigidbody2D.mass, 750f * zombieB.rigidbody2D.mass));

            zombieB.onJump = true;
        }
    }

    void OnCollisionEnter2D (Collision2D collision)
    {
        if (collision.collider.tag == "ground") {
            zombieB.gameObject.rigidbody2D.gravityScale = 1f;
        }

    }
}
