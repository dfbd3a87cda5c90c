/*
 * Drives the player from the keyboard and from Easy Touch joystick and buttons. Each frame it sets
 * the 2D velocity, flips the sprite, jumps, and picks an animation named state_weapon through
 * ChangeState. Touch events only set flags (pressLeft, pressRight, inFight), which Update reads
 * together with the keys. Collisions and triggers handle landing, death, level success and weapon
 * pickups, and a pickup also sets Weapon's static bulletNumber. Start subscribes the static touch
 * events that OnDestroy removes, applies the chosen character texture and the life upgrades, and
 * finds StateManager.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{


    public float speed;

    public int hp;

    public GameObject player;

    public Weapon weapon;

    private int inputState = 0;

    public bool facingRight = true;

    public float jumpForce = 1500;

    /// <summary>
    /// Set false by a jump and true again on touching ground or a Drum; both jump inputs need it.
    /// </summary>
    private bool onGround = true;    //is the player on ground

    public WeaponType currentWeapon = WeaponType.machine;    //type of current weapon

    public enum WeaponType
    {
        pistol, machine, hammer, chainsaw, shotgun, bazooka,laser
    };

    private Animation anim;

    public enum States
    {
        idle, idle_shoot, walk, walk_shoot, Death
    };

    private bool inFight = false; //is player fighting

    public bool pressLeft = false;

    public bool pressRight = false;

    public bool isAutomatic = false;

    public int grenadeCount;

    public int maxHP;

    /// <summary>
    /// The direction counters are 1 while that direction drives movement, 0 when released, and
    /// negative while held but suppressed by the other direction or by firing; only a value above 0
    /// moves the player.
    /// </summary>
    private int inputLeft = 0;

    private int inputRight = 0;

    public AudioSource pickupSound;

    public AudioSource playerBiteSound;

	public AudioSource lifePickSound;

    public AudioSource tauntSound;

    public States currentState = States.idle;

    private States prevState;

    public Material playerMat1;

    public Material playerMat2;

    public Texture2D[] character;

    public bool isSuccess = false;

    public SpriteRenderer playerBlood;

    public StateManager stateMan;

    private string currentAnimName = null;

    private bool playHitAnim = false;

    private GameObject inputElements;


    /// <summary>
    /// Indexed by (int)WeaponType, so it must follow the enum order. Machine gives 48, shotgun 12
    /// and bazooka 6. A new weapon type needs an entry here.
    /// </summary>
    private int[] bulletNumList = {-10, 48, -10, -10, 12, 6, 12}; 

	// Use this for initialization

    void Start()
    {
        anim = player.GetComponent<Animation>();

        EasyButton.On_ButtonDown += HandleOn_ButtonDown;
        EasyButton.On_ButtonUp += HandleOn_ButtonUp;

        EasyJoystick.On_JoystickMove += On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;

        currentWeapon = WeaponType.pistol;
        weapon.SetWeapon(currentWeapon);
        onGround = true;

        // Compares PlayerPrefs SelectedCharacter with "character 1" to "character 17"; a match on
        // n puts character[n-1] on both materials, so the array needs an entry for every n that
        // can be stored.
        for (int i = 1; i <= 17; i++)
        {
            if (PlayerPrefs.GetString("SelectedCharacter") == "character " + i)
            {
                print("changed material");
                playerMat1.mainTexture = character[i-1];
                playerMat2.mainTexture = character[i - 1];
            }
        }

        // Max health is 10 plus the store balance of lifeupgrade; for example, 3 upgrades give 13.
        maxHP = 10 + Soomla.StoreInventory.GetItemBalance("lifeupgrade");
        hp = maxHP;

        inputElements = GameObject.Find("InputElements");
        playerBlood.color = new Color(1, 1, 1, 0);

        
        print("loaded level ");


        // A StateManager set in the inspector is kept; otherwise it is looked up by object name.
        if (stateMan == null)
        {
            stateMan = GameObject.Find("StateManager").GetComponent<StateManager>();
        }
    }

    // The Easy Touch events are static: a destroyed player lets go of them.
    void OnDestroy()
    {
        EasyButton.On_ButtonDown -= HandleOn_ButtonDown;
        EasyButton.On_ButtonUp -= HandleOn_ButtonUp;

        EasyJoystick.On_JoystickMove -= On_JoystickMove;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
    }

    void HandleOn_ButtonUp(string buttonName)
    {
        if (buttonName == "Fire")
        {
            inFight = false;
        }
    }

    void On_JoystickMove(MovingJoystick move)
    {
        // A flag is set only on the first move in that direction and cleared only at move end.
        // After swinging from left to right both flags are set, and Update's right block, which
        // runs second, decides velocity and facing.
        if (move.joystickValue.x < 0 && pressLeft == false)
        {
            pressLeft = true;
            inputState = 0;
        }
        else if (move.joystickValue.x > 0 && pressRight == false)
        {
            pressRight = true;

            inputState = 0;
            
        }
    }

    void On_JoystickMoveEnd(MovingJoystick move)
    {
        // Move end clears the touch flags and the direction counters together, so the next frame
        // falls to idle.
        pressLeft = pressRight = false;
        inputLeft = inputRight = 0;
        inputState = 0;
    }

    void HandleOn_ButtonDown(string buttonName)
    {
        if (buttonName == "Fire")
        {
            inFight = true;
            currentAnimName = null;
        }

        // A jump needs onGround; clearing it blocks further jumps until a ground or Drum
        // collision.
        if (buttonName == "Jump" && onGround == true && player != null)
        {
            Vector2 temp = rigidbody2D.velocity;
            rigidbody2D.AddForce(new Vector2(0, jumpForce));
            rigidbody2D.velocity = new Vector2(temp.x, temp.y);
            onGround = false;
        }
    }

    /// <summary>
    /// Sets the x scale to i itself, so i is meant to be 1 for right or -1 for left.
    /// </summary>
    void Flip(int i)
    {

        Vector3 theScale = player.transform.localScale;
        theScale.x = i;
        player.transform.localScale = theScale;
  
    }

    /// <summary>
    /// Switches the clip only when nothing is playing or isCut is true. The clip name is the state
    /// plus "_" plus the weapon, for example walk_shoot with shotgun gives walk_shoot_shotgun, and
    /// that clip must exist on the Animation.
    /// </summary>
    void ChangeState(States state, bool isCut)
    {

        if (anim.isPlaying == false || isCut == true)
        {
            if(state.ToString().Contains("walk"))
             anim[state.ToString() + "_" + currentWeapon].speed = 1.2f;

            // Runs after the walk speed, so a bazooka clip, walking or not, plays at 0.75.
            if(currentWeapon == WeaponType.bazooka)
                anim[state.ToString() + "_" + currentWeapon].speed = 0.75f;

            currentAnimName = state.ToString() + "_" + currentWeapon;
            anim.CrossFade(currentAnimName, 0.15f);

            // For these weapons Reset ends the fight after one clip length, so each press gives
            // one shot clip; machine and laser keep shooting while fire is held.
            if (state == States.idle_shoot || state == States.walk_shoot)
                if (currentWeapon == WeaponType.pistol || currentWeapon == WeaponType.chainsaw || currentWeapon == WeaponType.bazooka || currentWeapon == WeaponType.hammer || currentWeapon == WeaponType.shotgun)
                    StartCoroutine(Reset(anim[currentAnimName].clip.length));



            currentState = state;
            prevState = currentState;

        }

        // Checks currentState rather than the requested state, so horizontal speed is zeroed in
        // idle states even when the clip switch was skipped.
        if (currentState == States.idle || currentState == States.idle_shoot)
        {
            rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
        }


    }

    /// <summary>
    /// Clears inFight once waitTime seconds have passed; this ends the shot clip started in
    /// ChangeState.
    /// </summary>
    IEnumerator Reset(float waitTime)
    {

        inputState = 0;
        yield return new WaitForSeconds(waitTime);
        inputState = 0;
        inFight = false;
    }

    /// <summary>
    /// Score starts this each time the score changes.
    /// </summary>
    public IEnumerator Taunt()
    {
        tauntSound.Play();
        yield return null;
    }

	// Update is called once per frame
	void Update () {

        // Space or x fires, like the Fire button. With the hammer, movement stops at once. Other
        // weapons negate the counters, so a held direction at 1 becomes -1 and stops driving the
        // left and right blocks.
        if (Input.GetKeyDown("space") || Input.GetKeyDown("x"))
        {
            inFight = true;
            currentAnimName = null;

            if (currentWeapon == WeaponType.hammer)
            {
                inputRight = 0;
                inputLeft = 0;
                rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
            }
            else
            {
                inputRight = -1 * inputRight;
                inputLeft = -1 * inputLeft;
            }
            
        }

        // Release negates the counters again, turning -1 back into 1 so the held direction
        // resumes. After a hammer shot they stay 0, so the direction must be pressed again.
        if (Input.GetKeyUp("space") || Input.GetKeyUp("x"))
        {
            inFight = false;

            if (currentWeapon == WeaponType.hammer)
            {
                inputRight = 0;
                inputLeft = 0;
                rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
            }
            else
            {
                inputRight = -1 * inputRight;
                inputLeft = -1 * inputLeft;
            }
        }


        // GetKeyDown is true only on the press frame; holding the key keeps moving through
        // inputLeft staying at 1.
        if (Input.GetKeyDown("left") || pressLeft == true || inputLeft > 0)
        {
            Flip(-1);
            inputLeft = 1;
            // Pressing left suppresses a held right: 1 becomes -1, and releasing left later
            // negates it back to 1 so right movement resumes.
            if (inputRight >= 0)
                inputRight = -1 * inputRight;
            rigidbody2D.velocity = new Vector2(-speed, rigidbody2D.velocity.y);
            facingRight = false;
            if (inFight == true)
            {
                ChangeState(States.walk_shoot, true);
            }
            else
            {
                ChangeState(States.walk, true);
            }
            inputState = 1;

        }

        // This block runs after the left one, so when both directions are active, right sets the
        // final velocity, flip and facing.
        if (Input.GetKeyDown("right") || pressRight == true || inputRight > 0)
        {
            Flip(1);
            print("right hold");
            rigidbody2D.velocity = new Vector2(speed, rigidbody2D.velocity.y);
            if (inFight == true)
            {
                ChangeState(States.walk_shoot, true);
            }
            else
            {
                ChangeState(States.walk, true);
            }
            inputState = 1;
            inputRight = 1;
            if (inputLeft >= 0)
                inputLeft = -1 * inputLeft;
            facingRight = true;
        }

        if (Input.GetKeyUp("right"))
        {
            inputRight = 0;
            inputLeft = -1 * inputLeft;
            print("right up");
        }

        if (Input.GetKeyUp("left"))
        {
            inputLeft = 0;
            inputRight = -1 * inputRight;
            print("left up");
        }


        if (Input.GetKeyDown("up") && onGround == true && player != null)
        {
            Vector2 temp = rigidbody2D.velocity;
            rigidbody2D.AddForce(new Vector2(0, jumpForce));
            rigidbody2D.velocity = new Vector2(temp.x, temp.y);
            onGround = false;
        }
        


        // Both counters at zero means no direction is active or suppressed, so the player idles or
        // shoots in place.
        if (inputLeft == 0 && inputRight == 0)
        {
            if (inFight == true)
            {
                ChangeState(States.idle_shoot, true);
            }
            else
            {

                // For single-shot weapons leaving a shoot state, isCut false lets the shot clip
                // finish before idle starts.
                if ((currentState == States.idle_shoot || currentState == States.walk_shoot)
                    && (currentWeapon == WeaponType.pistol || currentWeapon == WeaponType.hammer || currentWeapon == WeaponType.chainsaw || currentWeapon == WeaponType.bazooka || currentWeapon == WeaponType.shotgun))
                    ChangeState(States.idle, false);
                else
                    ChangeState(States.idle, true);
            }
        }
        else
        {
            if (inFight == true)
                ChangeState(States.walk_shoot, true);
            else
                ChangeState(States.walk, false);
        }



        // Chainsaw, bazooka and hammer hold the player in place horizontally while shooting.
        if (currentState == States.idle_shoot || currentState == States.walk_shoot)
        {
            if (currentWeapon == WeaponType.chainsaw || currentWeapon == WeaponType.bazooka || currentWeapon == WeaponType.hammer)
            {
                rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
            }
        }
    }

    /// <summary>
    /// Lowers the overlay alpha by 0.1 every 0.03 seconds until it reaches 0; starting from 1, that
    /// takes about ten steps, roughly 0.3 seconds.
    /// </summary>
    void StartPlayerBlood()
    {
        Color temp1 = playerBlood.color;
        if (temp1.a > 0.0f)
        {
            temp1.a -= 0.1f;
            playerBlood.color = temp1;
            Invoke("StartPlayerBlood", 0.03f);
        }
       
    }


    /// <summary>
    /// Subtracts hit (1 by default), shows the blood overlay at full alpha and starts its fade. At
    /// 0 or below, hp is clamped to 0 and the player object is deactivated.
    /// </summary>
    public void GetHit(int hit = 1)
    {

        hp -= hit;

        playHitAnim = true;
        playerBlood.color =  new Color(1, 1, 1, 1);

        Invoke("StartPlayerBlood", 0.03f);
        playerBiteSound.Play();

        if (hp <= 0)
        {
            hp = 0;
            //character is dead
            player.SetActive(false);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.CompareTag("ground") || col.collider.CompareTag("Drum"))
        {
            onGround = true;
            playHitAnim = false;
        }

        // Touching a Bound counts as success only once StateManager's kill count reaches its
        // target.
        if (col.collider.CompareTag("Bound") && stateMan.zombieKilled >= stateMan.zombieToKill)
        {
            isSuccess = true;
        }

        // Dead-tagged colliders kill at once, with no blood overlay or sound.
        if (col.collider.CompareTag("Dead"))
        {
            hp = 0;
            player.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("ZombieAttackHitbox"))
        {

        }
        else if (collider.CompareTag("Pickup"))
        {
            // A Pickup object must also carry PlayPickUpAnim and Pickup components, because all of
            // them are read here.
            collider.GetComponent<PlayPickUpAnim>().PlayAnim();
            pickupSound.Play();
            currentWeapon = collider.GetComponent<Pickup>().pickupType;
            weapon.SetWeapon(currentWeapon);
            weapon.currentWeaponName = collider.GetComponent<Pickup>().tex.name;
            weapon.SetWeaponTexture(collider.GetComponent<Pickup>().tex);
            Weapon.bulletNumber = bulletNumList[(int)(collider.GetComponent<Pickup>().pickupType)];
            Destroy(collider.gameObject);
            // isCut restarts the current state under the new weapon's name, for example
            // walk_machine becomes walk_shotgun.
            ChangeState(currentState, true);
        }
        else if (collider.CompareTag("Grenade"))
        {
            // The grenade and health kit branches only play a sound, when grenadeCount is below 5
            // or hp is below maxHP.
            if (grenadeCount < 5)
            {
                pickupSound.Play();
            }
        }
        else if (collider.CompareTag("HealthKit"))
        {
            if (hp < maxHP)
            {
				lifePickSound.Play();
            }
        }
    }

}
