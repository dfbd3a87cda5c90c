/*
 * A pooled explosive shared by grenades, molotovs and TNT. Awake builds a private explosion effect
 * and radius circle, both kept hidden. Blust runs after the InvokeBlust delay or on trigger
 * contact: it shows both effects, damages Enemy-layer colliders within explosionRadius according
 * to their tag, and shakes the camera when the player is near. It then returns this object to the
 * ObjectManager pool that its name selects.
 */
using UnityEngine;

public class Grenade : MonoBehaviour
{
    public GameObject explosionCircle;
    public GameObject explosion;
    public bool isMolotov;
    private CameraShake cs;
    private bool hitZombie;
    /// <summary>
    /// Measured in world units; Start replaces 0 with 7. The circle scale is radius/10, so 7 gives
    /// 0.7.
    /// </summary>
    public float explosionRadius = 7f;
    private GameObject myExplosion;
    private GameObject myCircle;
    private Transform player;
    private AudioSource grenadeAudio;
	// Use this for initialization
	void Start ()
    {
        cs = GameObject.Find ("Main Camera").GetComponent<CameraShake> ();
        player = GameObject.Find ("Player").transform;
        grenadeAudio = GetComponent<AudioSource>();
        if (explosionRadius == 0) {
            explosionRadius = 7;
        }
    }

    void Awake ()
    {
        // The null checks keep the effects to one pair per grenade.
        if (!myExplosion) {
            myExplosion = Instantiate (explosion, transform.position, Quaternion.Euler (0, 0, 0)) as GameObject;
            myExplosion.name = gameObject.name + " " + explosion.name;
            myExplosion.SetActive (false);
        }
        if (!myCircle) {
            myCircle = Instantiate (explosionCircle, transform.position, Quaternion.Euler (0, 0, 0)) as GameObject;
            myCircle.name = gameObject.name + " " + myCircle.name;
            myCircle.SetActive (false);
        }
    }

    #region public api
    /// <summary>
    /// The delay is in seconds and is 2 when omitted; Drum passes 0.1.
    /// </summary>
    public void InvokeBlust (float delay = 2)
    {
        Invoke ("Blust", delay);
    }

    #endregion
    #region private api
    private void Blust ()
    {
        // CancelInvoke drops a still pending delayed Blust, so an object that already exploded on
        // contact does not explode again from its timer.
        CancelInvoke ();
        // spawn explosion
        myExplosion.SetActive (true);
        myExplosion.transform.position = transform.position;
        myCircle.SetActive (true);
        myCircle.transform.position = transform.position;
        myCircle.transform.localScale = new Vector3 (explosionRadius / 10, explosionRadius / 10, 1);
        // The circle flashes for 0.08 s while the explosion effect stays up for 4 s.
        Invoke ("RecycleCircle", 0.08f);
        Invoke ("RecycleExplosion", 4.0f);

        // hook grenade with nearby objects
        LayerMask mask = 1 << LayerMask.NameToLayer ("Enemy");
        // The mask has only the Enemy layer's bit set; layer 9, for example, gives 512.
        Collider2D[] grenadeHookObject = Physics2D.OverlapCircleAll (new Vector2 (transform.position.x, transform.position.y), explosionRadius, mask);

        for (int i = 0; i < grenadeHookObject.Length; i++) {
            // hook grenade with objects
            if (grenadeHookObject [i].tag == "Zombie") {
                // Body colliders take 5 damage; head colliders have hp set to 0 before Hurt(1) is
                // called.
                grenadeHookObject [i].gameObject.GetComponent<Health> ().Hurt (5);
            } else if (grenadeHookObject [i].tag == "ZombieHead") {
                grenadeHookObject [i].gameObject.GetComponent<ZombieHead> ().hp = 0;
                grenadeHookObject [i].gameObject.GetComponent<ZombieHead> ().Hurt (1);
                // chain reaction tnt
            } else if (grenadeHookObject [i].tag == "Drum" && gameObject.name.Contains ("grenade")) {
                // Only objects whose name contains grenade set off drums, and Drum's own flag
                // ignores repeat calls.
                grenadeHookObject [i].GetComponent<Drum> ().Explode ();
            }
        }

        // shake camera
        if (Mathf.Abs (transform.position.x - player.position.x) < 40) {
            // Only the x distance counts; the shake is skipped 40 or more units away.
            cs.Shake (0.05f, 0.002f);
        }

        // The name picks the pool, checking tnt first and then grenade; a name with neither is
        // returned to no pool.
        if (gameObject.name.Contains ("tnt")) {
            ObjectManager.instance.RecycleTnt (gameObject);
        } else if (gameObject.name.Contains ("grenade")) {
            ObjectManager.instance.RecycleGrenade (gameObject);
        }

    }

    void RecycleExplosion ()
    {
        myExplosion.SetActive (false);
    }

    void RecycleCircle ()
    {
        myCircle.SetActive (false);
    }

    #endregion

    void OnTriggerEnter2D (Collider2D collider)
    {
        if (collider.CompareTag ("ground")) {
            // Ground contact only plays the sound, and a grenade that is not a molotov does not
            // explode on it.
            grenadeAudio.Play();
        }
        // A molotov blows up once on any trigger it enters, ground included.
        if (collider.CompareTag ("Zombie") || collider.CompareTag ("ZombieHead")) {
            hitZombie = true;
            Blust ();
        } else if (isMolotov) {
            Blust ();
        }
    }
}
