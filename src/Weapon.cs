/*
 * Drives the player's gun. Keyboard, mouse and EasyButton input feed a firing flag and a burst
 * counter, and Update fires at most one shot per frame once coolDown reaches the current weapon's
 * rate. SetWeapon loads a weapon's settings and swaps its ammo into the static bulletNumber,
 * saving the outgoing weapon's count in bulletNumList. FireBullet branches on bulletType to spawn
 * bullets, pooled rockets or laser beams, or to run melee overlap checks. It spends ammo and falls
 * back to the pistol when a count runs out.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {

	public Rigidbody2D bullet;
	public Rigidbody2D rocket;
	public Rigidbody2D laserbeam;
	public Rigidbody2D grenadePref;
	public float speed = 20f;
	public float rate = 1f;

	public bool isAutomatic;
	public bool isRandom;
	public int bulletType = 1;
	public int bulletBurst;
	public GameObject spark;
	public GameObject groundSpark;
	public Rigidbody2D shell;
	public string currentWeaponName = "pistol";
	public Material weaponMat;
	public Texture2D[] weaponTex;
	public int weapontexNum;
	public GameObject blood;
	public int grenadeNumber;
	/// <summary>
	/// Ammo of the equipped weapon, shared by every Weapon instance and read by WeaponBar.
	/// FireBullet treats 0 down to -9 as empty and lets -10 pass that check; only the pistol and
	/// melee branches leave it unchanged.
	/// </summary>
	public static int  bulletNumber = -10;


	/// <summary>
	/// Stored ammo per weapon, indexed by (int)Player.WeaponType. An entry is written only when
	/// SetWeapon leaves that weapon, so the equipped weapon's live count is in bulletNumber.
	/// </summary>
	public int[] bulletNumList;
	private int[] bulletNumListConst = new int[]{-10, 48, -10, -10, 12 , 12, 12 };
	/// <summary>
	/// True while the trigger counts as held; Update refills burst from it every frame.
	/// </summary>
	private bool isFired;
	Player playerCtrl;

	Animator anim;
	float coolDown;
	Player player;
	/// <summary>
	/// Shots still owed; each shot in Update takes one.
	/// </summary>
	int burst;
		float tempSpeed;
	/// <summary>
	/// Weapon whose ammo is in bulletNumber; it starts at the enum's zero value, so the first
	/// SetWeapon saves into index 0.
	/// </summary>
	Player.WeaponType myWeapon;
	Texture pistolTex;

	AudioSource pistolAudio;
	AudioSource machineAudio;
	AudioSource currentWeaponSound;
	AudioSource emptyWeapon;
	AudioSource hammerHit;
	CameraShake cShake;


	void Start () {
		// Expects at least four AudioSources on this object, in the order pistol, machine gun,
		// empty, hammer hit; with fewer, indexing throws.
		AudioSource[] temp = GetComponents<AudioSource>();
		pistolAudio = temp[0];
		machineAudio = temp[1];
		emptyWeapon = temp[2];
		hammerHit = temp[3];
		currentWeaponSound = pistolAudio;
		// bulletNumber is static, so it is reset here instead of keeping the value an earlier
		// instance left.
		bulletNumber = -10;
		cShake = Camera.main.GetComponent<CameraShake>();
	}
	
	void Awake(){
		bulletNumList = new int[]{-10, 48, -10, -10, 12 , 12, 12 };
		player = transform.root.GetComponent <Player>();
		burst = 0;
		// Handlers are added each time Awake runs and removed in OnDestroy.
		EasyButton.On_ButtonDown += On_ButtonDown;
		EasyButton.On_ButtonUp += On_ButtonUp;
		weaponMat.mainTexture = weaponTex[weapontexNum];
	}
	void OnDestroy(){
		EasyButton.On_ButtonDown -= On_ButtonDown;
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	void ThrowGrenade(){
		// Only the sign of tempSpeed matters here; the force below splits it at 45 degrees, e.g.
		// speed 20 facing right gives about (141, 354).
		tempSpeed = speed;
		if(player.facingRight){
			tempSpeed = speed;
		}
		else{
			tempSpeed = - speed;
		}
		if(player != null){
			Vector3 spawnPos = new Vector3(player.transform.position.x, player.transform.position.y + 3f, player.transform.position.z);
			// The grenade comes from ObjectManager's pool, so it is moved to the spawn point
			// rather than created there.
			GameObject currentNade = ObjectManager.instance.GetGrenade();
			currentNade.transform.position = spawnPos;
			currentNade.rigidbody2D.AddForce(new Vector2(tempSpeed*10 * Mathf.Cos(Mathf.PI/4f), Mathf.Sin(Mathf.PI/4f) * 500));
			currentNade.GetComponent<Grenade>().InvokeBlust(2f);
		}
	}

	void On_ButtonDown(string buttonName){
		if(buttonName == "Fire"){
			burst = bulletBurst;
			isFired = true;
		}
	}

	void On_ButtonUp(string buttonName){
		if(buttonName == "Fire"){
			isFired = false;
		}
		// A grenade is spent on release only when at least one is left.
		if(buttonName == "GrenadeButton" && player.grenadeCount > 0){
			 player.grenadeCount--;
			 ThrowGrenade();
		}

	}
	/// <summary>
	/// Signed angle about the up axis, e.g. forward (0,0,1) and newDirection (1,0,0): right is
	/// (1,0,0), the dot is positive, so the result is +90.
	/// </summary>
	float GetAngle(Vector3 referenceForward, Vector3 newDirection) {
    var referenceRight = Vector3.Cross(Vector3.up, referenceForward);
    float angle = Vector3.Angle(newDirection, referenceForward);
    float sign = Mathf.Sign(Vector3.Dot(newDirection, referenceRight));
    return sign * angle;
}
	public void SetWeaponTexture(Texture2D tex){
		weaponMat.mainTexture = tex;
		// Also stores the texture for the current weapon, so the next SetWeapon for it shows the
		// same texture.
		weaponTex[(int)player.currentWeapon] = tex;
	}
	/// <summary>
	/// rate is the seconds between shots, checked against coolDown in Update; bulletType picks
	/// FireBullet's branch. Each case saves the outgoing count before loading the new one, so
	/// re-selecting the same weapon keeps its ammo. Only pistol and machine set currentWeaponSound
	/// and only pistol and shotgun set bulletBurst; other cases keep earlier values.
	/// </summary>
	public void SetWeapon(Player.WeaponType weapon){
		weaponMat.mainTexture = weaponTex [(int)weapon];
		// The texture's name is the key WeaponBar looks up in StateManager.weaponMap.
		currentWeaponName = weaponTex [(int)weapon].name;
		switch (weapon) {
			case Player.WeaponType.pistol:
				rate = 0.2f;
				isAutomatic = false;
				bulletType = 1;
				bulletBurst = 1;
				isRandom = true;
				bulletNumList[(int)myWeapon] = bulletNumber;
				bulletNumber = bulletNumList[(int)weapon];
				currentWeaponSound = pistolAudio;
				break;
			case Player.WeaponType.shotgun:
				rate = 0.4f;
				isAutomatic = false;
				bulletType = 5;
				bulletBurst = 1;
				isRandom = true;
				bulletNumList[(int)myWeapon] = bulletNumber;
				bulletNumber = bulletNumList[(int)weapon];
				break;
			case Player.WeaponType.machine:
				rate = 0.12f;
				isAutomatic = true;
				bulletType = 3;
				isRandom = true;
				bulletNumList[(int)myWeapon] = bulletNumber;
				bulletNumber = bulletNumList[(int)weapon];
				currentWeaponSound = machineAudio;
				break;
			// Chainsaw and hammer save and load ammo too (-10, unlimited), so the previous weapon's
			// count is kept for it.
			case Player.WeaponType.chainsaw:
				rate = 2f;
				isAutomatic = false;
				bulletType = 0;
				bulletNumList[(int)myWeapon] = bulletNumber;
				bulletNumber = bulletNumList[(int)weapon];
				break;
			case Player.WeaponType.bazooka:
				rate = 0.5f;
				isAutomatic = false;
				bulletType = 6;
			bulletNumList[(int)myWeapon] = bulletNumber;
			bulletNumber = bulletNumList[(int)weapon];
				break;
			case Player.WeaponType.hammer:
				rate = 0.7f;
				isAutomatic = false;
				bulletType = 0;
				bulletNumList[(int)myWeapon] = bulletNumber;
				bulletNumber = bulletNumList[(int)weapon];
				break;
			case Player.WeaponType.laser:
			rate = 0.03f;
			isAutomatic = true;
			bulletType = 7;
			bulletNumList[(int)myWeapon] = bulletNumber;
			bulletNumber = bulletNumList[(int)weapon];
			break;
		}
		// Updated after the swap so the next call saves into this weapon's slot.
		myWeapon = weapon;
		if(player != null)
		player.currentWeapon = weapon;
	}
	void DisableHammer(){
	}

	static int count;
	/// <summary>
	/// One chainsaw tick of 2 damage per Zombie in range, rescheduling itself every 0.25 s. Trace:
	/// count 0 through 4 each schedule another call, the sixth call sees 5 and resets, so one start
	/// gives six ticks over about 1.35 s. count is static, shared by all instances.
	/// </summary>
	void ChargeChainsaw(){

		int mask = 1 << LayerMask.NameToLayer("Enemy");
		// The centre is 2 units ahead, using the sign tempSpeed has at each call, so it follows
		// the latest facing set by FireBullet or ThrowGrenade.
		Collider2D[] arr = Physics2D.OverlapCircleAll(new Vector2(transform.parent.transform.position.x + 2f * tempSpeed / speed, transform.parent.transform.position.y), 3.3f, mask, 
		                                              float.NegativeInfinity, float.PositiveInfinity);
		for(int i = 0; i < arr.Length; i ++){
			if(arr[i].tag == "Zombie"){
				(arr[i].gameObject.GetComponent<Health>()).Hurt(2 , new Vector3(0,0,0));
			}
			else if(arr[i].tag == "ZombieHead"){
				(arr[i].gameObject.GetComponent<ZombieHead>()).Hurt(1);
			}
		}
		if(count < 5){
		Invoke("ChargeChainsaw", .25f);
		count++;
		}
		else{
			count = 0;
		}
	}
	void BazookaBlust(){


	}
	 void FireBullet(){
		tempSpeed = speed;
		float dir;
		if(player.facingRight){
			tempSpeed = speed;
			dir = 1f;
		}
		else{
			tempSpeed = - speed;
			dir = -1f;
		}
		// A count from 0 to -9 means empty: switch to the pistol and skip this shot. For example 0
		// switches, while -10 fires.
		if( bulletNumber <=0 && bulletNumber > -10){
			SetWeapon(Player.WeaponType.pistol);
			return;
		}
		switch(bulletType){
		// Melee branch: uses no ammo and spawns no projectile.
		case 0:
			if(player.currentWeapon == Player.WeaponType.hammer){
				Invoke("DisableHammer", 1f);
				int mask = 1 << LayerMask.NameToLayer("Enemy");
				Collider2D[] arr = Physics2D.OverlapCircleAll(new Vector2(transform.parent.transform.position.x + 2.3f * dir, transform.parent.transform.position.y), 2.8f, mask, 
					float.NegativeInfinity, float.PositiveInfinity);
				// Stops at the first collider it damages, so one swing hits one target; colliders
				// with other tags are skipped and the sound plays only on a hit.
				for(int i = 0; i < arr.Length; i ++){
					if(arr[i].tag == "Zombie"){
						(arr[i].gameObject.GetComponent<Health>()).Hurt(3 , new Vector3(0,0,0));
						hammerHit.Play();
						break;
					}
					else if(arr[i].tag == "ZombieHead"){
						(arr[i].gameObject.GetComponent<ZombieHead>()).Hurt(1);
						hammerHit.Play();
						break;
					}
					else if(arr[i].tag == "Drum"){
						(arr[i].GetComponent<Drum>()).Explode();
						hammerHit.Play();
						break;
					}

				}
			}
			if(player.currentWeapon == Player.WeaponType.chainsaw){
					// Starts a chain of six ChargeChainsaw ticks after 0.1 s.
					Invoke("ChargeChainsaw", 0.1f);
			}
			break;
		case 1:
			// Recoil: the player is pushed 0.08 units opposite the facing.
			player.transform.position = new Vector3(player.transform.position.x + -0.08f * dir, player.transform.position.y, player.transform.position.z);
			ShowSpark(10 , 1 * (int)dir, 1.5f);
			currentWeaponSound.Play();
			float baseAngle1 = 0f;
			if(isRandom){
				// The int overload of Random.Range excludes the max, so the spread is -3 to 2
				// degrees.
				baseAngle1 = Random.Range(0, 6) - 3;
			}
			Vector3 _initPos1 = transform.position;
			_initPos1.x += 1f * dir;
			_initPos1.y += 0.1f;
			Rigidbody2D bulletObj = Instantiate(bullet, _initPos1, Quaternion.Euler(new Vector3(0, 0, baseAngle1 * dir))) as Rigidbody2D;
			// x takes the facing sign from tempSpeed while y uses abs(tempSpeed), so a positive
			// angle aims upward on either side; speed 20, facing left, 2 degrees gives about
			// (-19.99, 0.70).
			bulletObj.velocity = new Vector2(tempSpeed * Mathf.Cos(Mathf.PI /180f* baseAngle1  ), Mathf.Sin(Mathf.PI /180f* baseAngle1)* Mathf.Abs( tempSpeed));
			break;

		case 2:
			ShowSpark(0 , 0, 1f);
			currentWeaponSound.Play();

			// Two bullets per shot: random angles from -3.5 to 2.5, or fixed 0 and -1 degrees.
			for(int i = 0; i < 2; i ++){
				float baseAngle2;
				if(isRandom){
					baseAngle2 = Random.Range(0, 7) - 3.5f;
				}
				else{
					baseAngle2 = 0 - i;
				}
				Vector3 _initPos2 = transform.position;
				_initPos2.x += 0.3f * dir;
				_initPos2.y += 0;
				Rigidbody2D bulletObj2 = Instantiate(bullet, _initPos2, Quaternion.Euler(new Vector3(0, 0, baseAngle2 * dir))) as Rigidbody2D;
				bulletObj2.velocity = new Vector2(tempSpeed * Mathf.Cos(Mathf.PI /180f* baseAngle2), Mathf.Sin(Mathf.PI /180f* baseAngle2) * Mathf.Abs( tempSpeed));
			}
			break;
		case 3:
			cShake.Shake(0.02f, 0.005f);
			player.transform.position = new Vector3(player.transform.position.x + -0.15f * dir, player.transform.position.y, player.transform.position.z);
			ShowSpark(0 , 1 * (int)dir, 1.5f);
			currentWeaponSound.Play();
			float baseAngle3 = 0f;
			if(isRandom){
				// Wider spread than the pistol: -5 to 4 degrees.
				baseAngle3 = Random.Range(0, 10) - 5;
			}
			Vector3 _initPos3 = transform.position;
			_initPos3.x += 4f * dir;
			_initPos3.y += 0;
			Rigidbody2D bulletObj3 = Instantiate(bullet, _initPos3, Quaternion.Euler(new Vector3(0, 0, baseAngle3 * dir))) as Rigidbody2D;
			bulletObj3.velocity = new Vector2(tempSpeed * Mathf.Cos(Mathf.PI /180f* baseAngle3), Mathf.Sin(Mathf.PI /180f* baseAngle3) * Mathf.Abs( tempSpeed));
			bulletObj3.transform.localScale = new Vector3(2f,1f,1f);
			// One round per shot; the switch to the pistol happens before the scale flip below,
			// which still applies to this bullet.
			bulletNumber--;
			bulletObj3.gameObject.GetComponent<Bullet>().hitPower = 2;
			if( bulletNumber <=0){
				SetWeapon(Player.WeaponType.pistol);
			}
			// Facing right mirrors the bullet's doubled x scale; the other branch keeps it as is.
			if(player.facingRight){
				bulletObj3.transform.localScale = new Vector3(bulletObj3.transform.localScale.x * -1f, bulletObj3.transform.localScale.y, bulletObj3.transform.localScale.z);
				}
			else{
				bulletObj3.transform.localScale = new Vector3(bulletObj3.transform.localScale.x , bulletObj3.transform.localScale.y, bulletObj3.transform.localScale.z);
			}
			break;
		case 4:
			ShowSpark(0 , 0, 1f);
			currentWeaponSound.Play();

			// Three bullets for one round: random angles from -7.5 to 6.5, or fixed 2, 1 and 0.
			for(int i = 0; i < 3; i ++){
				float baseAngle4 = 0f;
				if(isRandom){
					baseAngle4 = Random.Range(0, 15) - 7.5f;
				}
				else{
					baseAngle4 = 2 - i;
				}
				Vector3 _initPos4 = transform.position;
				_initPos4.x += 0.3f * dir;
				_initPos4.y += 0;
				Rigidbody2D bulletObj4 = Instantiate(bullet, _initPos4, Quaternion.Euler(new Vector3(0, 0, baseAngle4 * dir))) as Rigidbody2D;
				bulletObj4.velocity = new Vector2(tempSpeed * Mathf.Cos(Mathf.PI /180f* baseAngle4), Mathf.Sin(Mathf.PI /180f* baseAngle4) * Mathf.Abs( tempSpeed));
			}
			bulletNumber--;
			if( bulletNumber <=0){
				SetWeapon(Player.WeaponType.pistol);
			}
			break;
		case 5:
			ShowSpark(2 * (int)dir , 2f, 1f);
			currentWeaponSound.Play();
			// Six pellets for one round of ammo: random angles from -10 to 9, or fixed 3 down to
			// -2.
			for(int i = 0; i < 6; i ++){
				float baseAngle5 = 0f;
				if(isRandom){
					baseAngle5 = Random.Range(0, 20) - 10;
				}
				else{
					baseAngle5 = 3 - i;
				}
				Vector3 _initPos5 = transform.position;
				_initPos5.x += 3f * dir;
				_initPos5.y += 0;
				Rigidbody2D bulletObj5 = Instantiate(bullet, _initPos5, Quaternion.Euler(new Vector3(0, 0, baseAngle5 * dir))) as Rigidbody2D;
				bulletObj5.velocity = new Vector2(tempSpeed * Mathf.Cos(Mathf.PI /180f* baseAngle5), Mathf.Sin(Mathf.PI /180f* baseAngle5) * Mathf.Abs( tempSpeed));
			}
			bulletNumber--;
			if( bulletNumber <=0){
				SetWeapon(Player.WeaponType.pistol);
			}
			break;
		case 6:
			currentWeaponSound.Play();
			float baseAngle = 0f;
			if(isRandom){
				baseAngle = Random.Range(0, 5) - 2.5f;
			}
			// Rockets come from ObjectManager's pool and fly at a third of speed.
			Rigidbody2D currentRocket = ObjectManager.instance.GetRocket().rigidbody2D;
			currentRocket.gameObject.transform.position =  new Vector3(transform.position.x + 2f * tempSpeed / speed, transform.position.y, transform.position.z);
			currentRocket.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, baseAngle *dir));
			// With speed 20 facing left, x is about -6.67; y stays 0, so the angle only tilts the
			// rocket.
			currentRocket.velocity = new Vector2(tempSpeed / 3f * Mathf.Cos(Mathf.PI /180f* baseAngle ), 0f);
			// x scale is plus or minus 1, so the rocket faces the firing direction.
			currentRocket.gameObject.transform.localScale = new Vector3 (1f * tempSpeed / speed, 1f, currentRocket.gameObject.transform.localScale.z);
			bulletNumber--;
			if( bulletNumber <=0){
				SetWeapon(Player.WeaponType.pistol);
			}
			break;

			case 7:	
			currentWeaponSound.Play();
			Vector3 _initPos7 = transform.position;
			// The beam appears 4 to 5 units ahead with up to 0.15 vertical jitter; at rate 0.03
			// Update still spawns at most one beam per frame.
			_initPos7.x += (4f + Random.Range(0f, 1f)) * dir;
			_initPos7.y += Random.Range(0f, .3f) - 0.15f;
			Rigidbody2D bulletObj7 = Instantiate(laserbeam, _initPos7, Quaternion.Euler(new Vector3(0, 0, 0))) as Rigidbody2D;
			bulletObj7.gameObject.transform.localScale = new Vector3(bulletObj7.gameObject.transform.localScale.x * tempSpeed / speed, bulletObj7.gameObject.transform.localScale.y, bulletObj7.gameObject.transform.localScale.z);
			bulletNumber--;
			if( bulletNumber <=0){
				SetWeapon(Player.WeaponType.pistol);
			}

			break;
		}
	}



	/// <summary>
	/// shiftX is added to the spark's x; shiftY is not used.
	/// </summary>
	void ShowSpark(float shiftY = 0, float shiftX = 0, float scaleX = 1f){
		GameObject obj = (GameObject) Instantiate(spark);
		obj.SetActive(true);
		// The jitter is an int 0 to 4 minus 2.5, over 20, giving -0.125 to 0.075 around the spark
		// template's position.
		obj.transform.localPosition = new Vector3(spark.transform.position.x + (Random.Range(0, 5) - 2.5f)/20f + shiftX, spark.transform.position.y + (Random.Range(0,5) - 2.5f)/20f + 0.1f, spark.transform.position.z);
		Rigidbody2D _shell =  (Rigidbody2D)Instantiate(shell);
		// tempSpeed / abs(tempSpeed) is the facing sign, so tempSpeed must be nonzero. The shell
		// starts 3 units behind, and the force works out to (-250 times the sign, about 476),
		// throwing it back and up.
		_shell.transform.localPosition = new Vector3(spark.transform.position.x - 3f * tempSpeed / Mathf.Abs(tempSpeed), spark.transform.position.y, spark.transform.position.z);
		_shell.AddForce(new Vector2(500f * tempSpeed / Mathf.Abs(tempSpeed) * Mathf.Cos(Mathf.PI * 2f / 3f),Mathf.Sin(Mathf.PI * 2f / 3f) * Mathf.Abs( 550)));

		_shell.AddTorque(Random.Range(2f, 4f));
		if(player.facingRight){
			obj.transform.localScale = new Vector3(obj.transform.localScale.x * -1f * scaleX, obj.transform.localScale.y * scaleX, obj.transform.localScale.z);
			_shell.transform.localScale = new Vector3(_shell.transform.localScale.x * -1f , _shell.transform.localScale.y , obj.transform.localScale.z);
		}
		else{
			obj.transform.localScale = new Vector3(obj.transform.localScale.x * scaleX, obj.transform.localScale.y * scaleX, obj.transform.localScale.z);
			_shell.transform.localScale = new Vector3(_shell.transform.localScale.x , _shell.transform.localScale.y , obj.transform.localScale.z);
		}

	}

	void Update () {
		// coolDown keeps growing between shots, so the first shot after a pause fires at once.
		coolDown += Time.deltaTime;
		if(Input.GetKeyDown ("z") && player.grenadeCount > 0){
						player.grenadeCount--;
						ThrowGrenade();
				}
		if(Input.GetKeyDown ("space") ||  Input.GetKeyDown ("x")){
			isFired = true;
			burst = bulletBurst;
		}
		else if(Input.GetKeyUp ("space")){
			isFired = false;
		}
		if(Input.GetKeyUp ("space") ||  Input.GetKeyUp ("x")){
			if(burst <= 0)
			isFired = false;
		}
		if(Input.GetMouseButtonUp(0)){
			if(burst <= 0){
				isFired = false;
			}
		}
		// While held, burst is refilled every frame, so an automatic weapon keeps firing.
		if(isFired){
			burst = bulletBurst;
		}

		// Nothing fires while idle or walking, but isFired is kept, so a held trigger fires once
		// the state changes.
		if((player.currentState == Player.States.idle || player.currentState == Player.States.walk)){
			burst = 0;
		}
		if(burst > 0 && coolDown >= rate){
			coolDown = 0;
			// Semi-automatic weapons drop isFired after each shot, so one press gives bulletBurst
			// shots. For example, the pistol with rate 0.2 and burst 1 fires once per press, at
			// most every 0.2 s.
			if(!isAutomatic){
				isFired = false;
			}
			burst--;
			// FireBullet flips tempSpeed's sign for facing, so each shot starts from speed.
			tempSpeed = speed;
			FireBullet();

		}
	}
}
