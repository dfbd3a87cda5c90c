/*
 * A body-part burst reused through ObjectManager. Awake makes one hidden screen-blood object
 * before Start runs Explode. Explode flings the parts, shows that blood pinned to the main camera,
 * plays the sound and schedules cleanup. FadeOutParts starts one second before Clean, which stops
 * the fade and hands this object back to the pool.
 */
using UnityEngine;

public class ExplodeBodyPart : MonoBehaviour
{
    public Rigidbody2D[] bodyPart;
    public GameObject screenBlood;
    public Sprite[] test;
    public Sprite[] screenBloodTest;
    private GameObject myScreenBlood;

    void Start ()
    {
        Explode ();
    }

    void Awake ()
    {
        myScreenBlood = Instantiate (screenBlood) as GameObject;
        myScreenBlood.SetActive (false);
    }

    void Explode ()
    {

        for (int i = 0; i < bodyPart.Length; i++) {
            bodyPart [i].gameObject.SetActive (true);
            Vector2 force = new Vector2 (Random.Range (250f, 350f), Random.Range (450f, 550f));
            if (Random.Range (1, 10) % 2 == 0) {
                force.x = -force.x;
            }
            bodyPart [i].AddForce (force);
        }
        // spawn sreen blood
        myScreenBlood.SetActive (true);
        myScreenBlood.transform.position = new Vector3 (transform.position.x, transform.position.y + 1, transform.position.z);
        // Parenting to the camera keeps the blood on screen as the view moves; the next line lifts
        // it 7 more units, 8 above the body in all.
        myScreenBlood.transform.parent = Camera.main.transform;
        myScreenBlood.transform.position = new Vector3 (myScreenBlood.transform.position.x, myScreenBlood.transform.position.y + 7, myScreenBlood.transform.position.z);
        // Values 1 to 9 modulo 3 give 0, 1 and 2 three times each, so indices 1 to 3 are equally
        // likely, index 0 is never used, and the array needs at least four sprites.
        myScreenBlood.GetComponent<SpriteRenderer> ().sprite = screenBloodTest [Random.Range (1, 10) % 3 + 1];
        // This is an integer range, so cleanup comes after 5 to 9 whole seconds, with fading
        // beginning one second earlier.
        float time = Random.Range (5, 10);
        Invoke ("Clean", time);
        InvokeRepeating ("FadeOutParts", time - 1, .08f);
        GetComponent<AudioSource>().Play();

    }

    void FadeOutParts ()
    {
        for (int i = 0; i < bodyPart.Length; i++) {
            SpriteRenderer spr = bodyPart [i].gameObject.GetComponent<SpriteRenderer> ();
            // Alpha drops by 0.15 per tick and reaches zero after 7 ticks, about 0.56 s; the tint
            // is forced back to white on each tick.
            spr.color = new Color (1, 1, 1, spr.color.a - 0.15f);
        }
    }

    void Clean ()
    {
        // CancelInvoke ends the repeating fade before the object is returned.
        CancelInvoke();
        ObjectManager.instance.RecycleExplode(gameObject);
    }
}
