/*
 * Fires projectiles while the Fire button is held. EasyButton's static press and release events
 * set isFired; they are added in Awake and removed in OnDestroy. Update adds frame time to
 * coolDown and shoots once it reaches rate. For a non-automatic gun it clears isFired after each
 * shot, so each press fires once. FireBullet mirrors every shot by the player's facing and uses
 * bulletType to choose how many rockets to spawn and at which angles.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    #region public member
    public Rigidbody2D rocket;				// the bullet that fire out
    public bool isAutomatic;
    public bool isRandom;
    public GameObject spark;                // the spark object
    public float speed = 20f;					// the speed of the bullet
    public float rate = 1f;					// time to cool down the fire
    public int bulletType = 1;					//gun type
    #endregion
    #region private member
    private bool isFired;
    private Player playerCtrl;
    private Animator anim;
    /// <summary>
    /// Keeps growing while idle, so after a pause of at least rate the next press fires at once.
    /// </summary>
    private float coolDown;
    #endregion
    #region initialize
    void Awake ()
    {
        // Both come from the hierarchy root, so the gun must sit under the player's root object.
        anim = transform.root.gameObject.GetComponent<Animator> ();
        playerCtrl = transform.root.GetComponent<Player> ();
        EasyButton.On_ButtonDown += new EasyButton.ButtonDownHandler (On_ButtonDown);
        EasyButton.On_ButtonUp += new EasyButton.ButtonUpHandler (On_ButtonUp);
    }

    void OnDestroy ()
    {
        // Unsubscribing stops the static events from calling into a destroyed gun.
        EasyButton.On_ButtonDown -= On_ButtonDown;
        EasyButton.On_ButtonUp -= On_ButtonUp;
    }

    void On_ButtonDown (string buttonName)
    {
        if (buttonName == "Fire") {
            isFired = true;
        }
    }

    void On_ButtonUp (string buttonName)
    {
        if (buttonName == "Fire") {
            isFired = false;
        }
    }


    #endregion

    #region private member
    /// <summary>
    /// Returns a signed angle in degrees around the up axis: right is up × forward, and the dot
    /// product with it gives the sign. Forward (0,0,1) with direction (1,0,1) gives +45, and with
    /// (-1,0,1) gives -45.
    /// </summary>
    private  float GetAngle (Vector3 referenceForward, Vector3 newDirection)
    {
        Vector3 referenceRight = Vector3.Cross (Vector3.up, referenceForward);
        float angle = Vector3.Angle (newDirection, referenceForward);
        float sign = Mathf.Sign (Vector3.Dot (newDirection, referenceRight));
        return sign * angle;
    }
    void FireBullet ()
    {
        // moveDir carries the facing into the x speed, while facing mirrors the rotation of the
        // spawned sprite.
        float moveDir = speed;
        float facing;
        if (playerCtrl.facingRight) {
            moveDir = speed;
            facing = 1;

        } else {
            moveDir = -speed;
            facing = -1;

        }
        // spawn object

        switch (bulletType) {
        case 1:
            float angle = 0;
            // A random spread of up to 2.5 degrees either side.
            if (isRandom)
                angle = Random.Range (0, 5f) - 2.5f;
            Rigidbody2D roc = Instantiate (rocket, transform.position, Quaternion.Euler (new Vector3 (0, 0, angle * facing))) as Rigidbody2D;
            // Mathf.Deg2Rad turns degrees into radians; speed 20 at 1.5 degrees gives about
            // (19.99, 0.52), with y the same in both facings.
            roc.velocity = new Vector2 (moveDir * Mathf.Cos (Mathf.Deg2Rad * angle), (Mathf.Sin (Mathf.Deg2Rad * angle) * Mathf.Abs (moveDir)));

            break;
        // double bullet
        case 2:
            for (int i = 0; i < 2; i++) {
                float Ang;
                // Without spread the pair leaves at 0 and -1 degrees; at speed 20 the second
                // bullet gets a y speed of about -0.35.
                if (isRandom)
                    Ang = Random.Range (0, 5f) - 2.5f;
                else
                    Ang = 0 - i;
                Rigidbody2D roc2 = Instantiate (rocket, transform.position, Quaternion.Euler (new Vector3 (0, 0, Ang * facing))) as Rigidbody2D;

                roc2.velocity = new Vector2 (moveDir * Mathf.Cos (Mathf.Deg2Rad * Ang), Mathf.Sin (Mathf.Deg2Rad * Ang) * Mathf.Abs (moveDir));
            }
            break;
        // smg
        case 3:
            float tempAngle = 0;
            if (isRandom)
                tempAngle = Random.Range (0, 5f) - 2.5f;
            // bullet position
            Vector3 temp = transform.position;

            // The bullet starts 10 units along +x, with y jittered by up to 0.15 either way.
            temp.x = temp.x + 10;
            temp.y = temp.y + Random.Range (0, 0.3f) - 0.15f;
            Rigidbody2D roc3 = Instantiate (rocket, temp, Quaternion.Euler (new Vector3 (0, 0, tempAngle * facing))) as Rigidbody2D;
            roc3.velocity = new Vector2 (moveDir * Mathf.Cos (Mathf.Deg2Rad * tempAngle), (Mathf.Sin (Mathf.Deg2Rad * tempAngle) * Mathf.Abs (moveDir)));

            break;
        // shot gun
        case 4:
            for (int i = 0; i < 3; i++) {
                float Ang = 0;

                // Without spread the three pellets leave at 2, 1 and 0 degrees, each nudged by up
                // to 0.15 on both axes.
                if (isRandom)
                    Ang = Random.Range (0, 5f) - 2.5f;
                else
                    Ang = 2 - i;
                // bullet position
                Vector3 shotPos = transform.position;

                shotPos.x = shotPos.x + Random.Range (0, 0.3f) - 0.15f;
                shotPos.y = shotPos.y + Random.Range (0, 0.3f) - 0.15f;
                Rigidbody2D roc4 = Instantiate (rocket, shotPos, Quaternion.Euler (new Vector3 (0, 0, Ang * facing))) as Rigidbody2D;

                roc4.velocity = new Vector2 (moveDir * Mathf.Cos (Mathf.Deg2Rad * Ang), Mathf.Sin (Mathf.Deg2Rad * Ang) * Mathf.Abs (moveDir));
            }
            break;
        }
    }

    #endregion
    void Update ()
    {
        coolDown += Time.deltaTime;
        // Releasing the left mouse button anywhere also stops firing.
        if (Input.GetMouseButtonUp (0)) {
            isFired = false;
        }
        if (isFired && coolDown >= rate) {
            // Resetting to zero drops any surplus, so with rate 0.5 and 0.2 s frames, shots come
            // every 0.6 s.
            coolDown = 0f;
            if (!isAutomatic) {
                isFired = false;
            }

            FireBullet ();
        }
    }
}
