/*
 * Keeps the HUD in step with Weapon. Every 0.3 s the parameterless ChangeWeapon reads the player's
 * weapon and redraws the ammo bar and label; when the weapon or its sprite has changed, it moves
 * the highlight to that weapon's slot. The C key or a click swaps to the next taken slot through
 * Weapon.SetWeapon. Slot 4 is shared by chainsaw, bazooka and laser.
 */
using UnityEngine;

public class WeaponBar : MonoBehaviour {
	public UISprite bulletBar;
	public UISprite weaponIcon;
	public UILabel bulletCount;

	public UISprite[] weaponSlotIconDis;
	public UISprite[] weaponSlotIconAct;
	public UISprite[] weaponSlotIcon;
	private int weaponTaken = 1;
	/// <summary>
	/// 1 marks a slot as taken; slot 0 is set in Start, others when SetActiveWeapon shows them.
	/// </summary>
	private int[] weaponSlotList = new int[5];

	public Weapon weapon;
	private int currentSlot;
	/// <summary>
	/// Type last shown per slot; ChangeWeapon(int) re-equips myType[4] for the shared slot.
	/// </summary>
	private Player.WeaponType[] myType = new Player.WeaponType[5];

	Player player;
	Player.WeaponType currentType;

	private float barSize;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>();
		if(weapon == null)
			weapon = GameObject.Find("weapon").GetComponent<Weapon>();
		// InvokeRepeating can only call parameterless methods, so this polls ChangeWeapon(), not
		// ChangeWeapon(int).
		InvokeRepeating("ChangeWeapon", 1f, 0.3f);
		// Full bar width; ammo widths below are fractions of it.
		barSize = bulletBar.drawingDimensions.z;
			print(( "bar siize" + barSize));
		weaponSlotIconAct[0].gameObject.SetActive(true);
		weaponSlotList[0] = 1;
		
	}

	// The swap key is read every frame, as its key-down lasts a single frame.
	void Update(){
		CheckInput();
	}

		private void CheckInput(){		
		if(Input.GetKeyDown("c")){
			SwapWeapon();
		}
	}
	void OnClick(){
		SwapWeapon();
	}
	private void SwapWeapon(){
		// Walks forward with wraparound. For example, with currentSlot 3 and slots 0 and 3 taken,
		// it skips 3, finds 4 empty and picks 5 % 5 = 0. If no other slot is taken, nothing
		// changes.
		for(int i = currentSlot ; i < 5 + currentSlot ; i ++){
			if(weaponSlotList[i%5] == 1 && i%5 != currentSlot){
				// Equipped first, so SetActiveWeapon checks the ammo of the new weapon.
				ChangeWeapon(i%5);
				SetActiveWeapon(i%5);
				break;
			}
		}
	}

	private void ChangeWeapon(int slot){
		switch(slot){
		case 0:
			weapon.SetWeapon(Player.WeaponType.pistol);
			break;
		case 1:
			weapon.SetWeapon(Player.WeaponType.machine);
			break;
		case 2:
			weapon.SetWeapon(Player.WeaponType.shotgun);
			break;
		case 3:
			weapon.SetWeapon(Player.WeaponType.hammer);
			break;
		case 4:
			// The shared slot re-equips whichever type last filled it.
			weapon.SetWeapon(myType[4]);
			break;
		}
	}

	/// <summary>
	/// Moves the highlight from currentSlot to slotNum and greys the old slot, then hides the
	/// overlays for weapons whose stored ammo is empty.
	/// </summary>
	private void SetActiveWeapon(int slotNum){
		weaponSlotIconAct[currentSlot].gameObject.SetActive(false);
		weaponSlotIconAct[slotNum].gameObject.SetActive(true);
		
		weaponSlotIcon[slotNum].gameObject.SetActive(true);
		weaponSlotIconDis[slotNum].gameObject.SetActive(false);
		
		weaponSlotIconDis[currentSlot].gameObject.SetActive(true);
		// currentType still names the weapon shown before this call; if its stored count is empty,
		// from 0 to -9, its slot loses the grey overlay.
		if(weapon.bulletNumList[(int)currentType] <= 0 && weapon.bulletNumList[(int)currentType] > -10)
		{
			weaponSlotIconDis[currentSlot].gameObject.SetActive(false);
		}

		// Reads the count saved when the newly equipped weapon was last left.
		if(weapon.bulletNumList[(int)player.currentWeapon] <= 0 && weapon.bulletNumList[(int)player.currentWeapon] > -10)
		{
			weaponSlotIconAct[slotNum].gameObject.SetActive(false);
			weaponSlotIconDis[currentSlot].gameObject.SetActive(false);

		}
		currentSlot = slotNum;
		weaponSlotList[slotNum] = 1;

}

	void ChangeWeapon(){
		switch(player.currentWeapon){
			case Player.WeaponType.pistol:
				// Unlimited and melee weapons show a full bar.
				bulletBar.SetDimensions((int)(barSize), 50);
				bulletCount.text = "Inf";
			if(player.currentWeapon == currentType)
				return;
			SetActiveWeapon(0);
			weaponIcon.spriteName = "pistol";
			weaponSlotIcon[0].spriteName = "pistol";
			currentType = player.currentWeapon;
			myType[0] = player.currentWeapon;
			break;
			case Player.WeaponType.machine:
				// Width is ammo over 48; a bar of 200 with 24 rounds gives 100.
				bulletBar.SetDimensions((int)(barSize * (Weapon.bulletNumber/48f)), 50);
				bulletCount.text = string.Empty + Weapon.bulletNumber;
			string spriteName;
			// TryGetValue leaves spriteName null when the name is missing.
			StateManager.weaponMap.TryGetValue(weapon.currentWeaponName, out spriteName);
			// Slot updates only run when the type or its looked-up sprite changed; the bar above
			// updates on every poll.
			if(player.currentWeapon == currentType && weaponIcon.spriteName == spriteName)
				return;
			SetActiveWeapon(1);
			weaponIcon.spriteName = spriteName;
			weaponSlotIcon[1].spriteName = spriteName;
				currentType = player.currentWeapon;		
			myType[1] = player.currentWeapon;
			break;
			case Player.WeaponType.shotgun:
				bulletBar.SetDimensions((int)(barSize * (Weapon.bulletNumber/12f)), 50);
		        bulletCount.text = string.Empty + Weapon.bulletNumber;
			StateManager.weaponMap.TryGetValue(weapon.currentWeaponName, out spriteName);
			if(player.currentWeapon == currentType && weaponIcon.spriteName == spriteName)
				return;
			SetActiveWeapon(2);
			weaponIcon.spriteName = spriteName;
			weaponSlotIcon[2].spriteName = spriteName;
				currentType = player.currentWeapon;
			myType[2] = player.currentWeapon;
			break;
			case Player.WeaponType.hammer:
				bulletBar.SetDimensions((int)(barSize), 50);
				bulletCount.text = string.Empty ;
				if(player.currentWeapon == currentType)
					return;
				SetActiveWeapon(3);
				StateManager.weaponMap.TryGetValue(weapon.currentWeaponName, out spriteName);
				weaponIcon.spriteName = spriteName;
				weaponSlotIcon[3].spriteName = spriteName;
				currentType = player.currentWeapon;
				myType[3] = player.currentWeapon;
			break;
			case Player.WeaponType.chainsaw:
				bulletBar.SetDimensions((int)(barSize), 50);
				bulletCount.text = string.Empty ;
				if(player.currentWeapon == currentType)
					return;
				SetActiveWeapon(4);
				weaponIcon.spriteName = "14";
				weaponSlotIcon[4].spriteName = "14";
				currentType = player.currentWeapon;	
				myType[4] = player.currentWeapon;
			break;
		case Player.WeaponType.bazooka:
			// Bazooka ammo is drawn over 6, laser below over 12.
			bulletBar.SetDimensions((int)(barSize * (Weapon.bulletNumber/6f)), 50);
			bulletCount.text = string.Empty + Weapon.bulletNumber;
			if(player.currentWeapon == currentType)
				return;
			
			SetActiveWeapon(4);
			weaponIcon.spriteName = "13";
			weaponSlotIcon[4].spriteName = "13";
				currentType = player.currentWeapon;
			myType[4] = player.currentWeapon;
			break;
		case Player.WeaponType.laser:
			bulletBar.SetDimensions((int)(barSize * (Weapon.bulletNumber/12f)), 50);
			bulletCount.text = string.Empty + Weapon.bulletNumber;
			if(player.currentWeapon == currentType)
				return;
			
			SetActiveWeapon(4);
			StateManager.weaponMap.TryGetValue(weapon.currentWeaponName, out spriteName);
			weaponIcon.spriteName = spriteName;
			weaponSlotIcon[4].spriteName = spriteName;
				currentType = player.currentWeapon;
			myType[4] = player.currentWeapon;
			break;

		}
	}
}
