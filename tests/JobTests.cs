// One test per job of JOBS.md, played through the start's scenes as a player would.
using System.Linq;
using Soomla;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test runs after GameTest's constructor, so it begins on a reset engine with Random seeded
/// to 1. Tests that share a J number cover the same job.
/// </summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The tint J05 expects on the shop icons of character 3 and weapon 18 before anything else is
    /// selected or bought.
    /// </summary>
    static readonly Color Grey = new Color(0.6f, 0.6f, 0.6f, 1f);

    /// <summary>
    /// An alpha between 0.3 and 0.9 at 0.5 s shows the fade-in under way. At 2 s the alpha is past
    /// 1 and the splash is still up; two seconds later the main menu has loaded.
    /// </summary>
    [Fact]
    public void J01_Splash_FadesInHoldsFadesOut_ThenMainMenu()
    {
        Load("Splash");
        SpriteRenderer art = Get<SpriteRenderer>("Splash");
        Wait(0.5f);
        Assert.InRange(art.color.a, 0.3f, 0.9f);
        Wait(1.5f);
        Assert.True(art.color.a > 1);
        Assert.Equal("Splash", Scene);
        Wait(2);
        Assert.Equal("MainMenu", Scene);
    }

    /// <summary>
    /// Each menu button is checked by the scene it leaves the game in. Continue is given a saved
    /// SelectedLevel of TempleScene3, the dark level, so both the background sprite's colour and
    /// its shared material must come out black.
    /// </summary>
    [Fact]
    public void J02_Menus_LoadTheirScenes_AndGoBack()
    {
        Load("MainMenu");
        Assert.Equal("WIP: v1.1", Get<GUIText>("LevelManager").text);
        Run("click Play");
        Assert.Equal("Stage", Scene);
        Run("click StageBack");
        Assert.Equal("MainMenu", Scene);
        Run("click Store");
        Assert.Equal("shop", Scene);
        Run("click MainMenuButton");
        Assert.Equal("MainMenu", Scene);
        PlayerPrefs.SetString("SelectedLevel", "TempleScene3");   // as a tap on the stage map saves it
        Run("click Continue");
        Assert.Equal("TempleScene3", Scene);
        SpriteRenderer bg = Get<SpriteRenderer>("Background");
        Assert.Equal(new Color(0, 0, 0, 1), bg.color);                       // the dark level: MakeDark
        Assert.Equal(new Color(0, 0, 0, 1), bg.sharedMaterial.color);        // and LevelManager's tint
        Run("click MenuButton");
        Assert.Equal("MainMenu", Scene);
    }

    /// <summary>
    /// Only the active children of Achievements count as rows. Row i must sit at y = -200·i to
    /// three decimals, so row 23 is at -4600, and the inactive template must not be found by name.
    /// </summary>
    [Fact]
    public void J03_Achievements_24Rows_200Apart()
    {
        Load("MainMenu");
        Transform list = Find("Achievements").transform;
        var rows = Enumerable.Range(0, list.childCount).Select(list.GetChild).Where(r => r.gameObject.activeSelf).ToList();
        Assert.Equal(24, rows.Count);
        for (int i = 0; i < 24; i++)
            Assert.Equal(-200f * i, rows[i].localPosition.y, 3);
        Assert.Null(Find("AchievementItem"));   // the template is hidden
    }

    /// <summary>
    /// With Temple saved as 3, the stage map shows the template marker at (0, -1, 0) plus two
    /// clones, and tapping screen point 640, 260 opens TempleScene3. StagePlay reaches the same
    /// level, and City1 loads its own scene.
    /// </summary>
    [Fact]
    public void J04_StageSelect_MapMarksFurthestLevel_TapLoadsIt()
    {
        PlayerPrefs.SetInt("Temple", 3);   // as FailBar saves it after winning level 2
        Load("Stage");
        Run("click TempleScene");
        Assert.Equal("TempleScene", Scene);
        Assert.Equal(new Vector3(0, -1, 0), Find("invisible touch").transform.position);
        Assert.Equal(2, Count("invisible touch(Clone)"));
        Tap(640, 260);
        Assert.Equal("TempleScene3", Scene);
        Load("Stage");
        Run("click StagePlay");
        Assert.Equal("TempleScene3", Scene);
        Load("Stage");
        Run("click City1");
        Assert.Equal("City1", Scene);
    }

    /// <summary>
    /// The store's counters are read after 1.1 s. Buying character 2 takes the coins from 1000 to
    /// 500 and turns its button from buy to equip to equipped. HealthUpgrade1 costs one of the 10
    /// gems, and its button is gone afterwards. A drag from y 100 to 300 over TouchScroll prints
    /// UP, and coming back by ShopBackButton keeps the 500 coins.
    /// </summary>
    [Fact]
    public void J05_Shop_StartsStore_SelectsBuysEquipsUpgrades()
    {
        Load("shop");
        Wait(1.1f);
        Assert.Equal("1000", Text("Coins"));
        Assert.Equal("10", Text("Gems"));
        Assert.True(StoreInventory.IsVirtualGoodEquipped("character 1"));
        Assert.Equal(Grey, Ui("character 3").color);
        Assert.Equal(Grey, Ui("weapon 18").color);
        Tap(210, 580);   // the icon of "character 2"
        Assert.Equal("character 2", Ui("BigIconChar").spriteName);
        Assert.Equal("character 2", PlayerPrefs.GetString("SelectedCharacter"));
        Assert.Equal(Color.white, Ui("character 2").color);
        Assert.Equal("buy", Ui("BuyChar").spriteName);
        Run("click BuyChar", "wait 0.2");
        Assert.Equal(1, StoreInventory.GetItemBalance("character 2"));
        Assert.Equal("500", Text("Coins"));
        Assert.Equal("equip", Ui("BuyChar").spriteName);
        Run("click BuyChar");
        Assert.True(StoreInventory.IsVirtualGoodEquipped("character 2"));
        Assert.Equal("equipped", Ui("BuyChar").spriteName);
        Run("click HealthUpgrade1", "wait 0.2");
        Assert.Equal(1, StoreInventory.GetItemBalance("lifeupgrade"));
        Assert.Equal("9", Text("Gems"));
        Assert.Null(Find("HealthUpgrade1"));
        Assert.Contains("UP" + System.Environment.NewLine, Output("mouse 640 100", "click TouchScroll", "mouse 640 300"));
        Run("click ShopBackButton", "wait 1.1");
        Assert.Equal("shop", Scene);
        Assert.Equal("500", Text("Coins"));
    }

    /// <summary>
    /// Choosing character 2 and clicking HealthUpgrade2 in the shop carry over into a level. The
    /// player starts at 12 of 12 HP, where J15 shows 10 after a plain restart, and wears the
    /// character 2 texture with head icon 2.
    /// </summary>
    [Fact]
    public void J06_Level_PlayerWearsSelectedCharacter_WithUpgradedMaxHP()
    {
        Load("shop");
        Wait(1.1f);
        Tap(210, 580);
        Run("click HealthUpgrade2");
        Load("TempleScene1");
        Assert.Equal(12, Player.maxHP);
        Assert.Equal(12, Player.hp);
        Assert.Equal("character 2", Player.playerMat1.mainTexture.name);
        Assert.Equal("2", Ui("HeadIcon").spriteName);
    }

    /// <summary>
    /// Walking right for 0.8 s passes the machine gun at x 4, so the walk and idle-shoot clips are
    /// the machine versions. Walking left flips the body's x scale to -1. A jump climbs above y 2
    /// within 0.2 s and lands back at y 1, rounded to one decimal, by 1.5 s. The joystick and the
    /// on-screen Jump button repeat the same moves.
    /// </summary>
    [Fact]
    public void J07_Player_WalksFlipsJumps_ByKeysAndTouch()
    {
        Load("TempleScene1");
        Transform body = Find("player").transform;
        Animation anim = Get<Animation>("player");
        Run("key right", "wait 0.8");   // over the machine gun at x 4
        Assert.True(Player.transform.position.x > 4);
        Assert.Equal("walk_machine", anim.playingClip);
        Run("release right", "key space");
        Assert.Equal("idle_shoot_machine", anim.playingClip);
        Run("release space", "key left", "wait 0.3", "release left");
        Assert.Equal(-1, body.localScale.x);
        Assert.True(Player.transform.position.x < 3.5f);
        Run("key up", "wait 0.2");
        Assert.True(Player.transform.position.y > 2);
        Run("release up", "wait 1.5");
        Assert.Equal(1, Player.transform.position.y, 1);
        float x = Player.transform.position.x;
        Run("joystick 1 0", "wait 0.3");
        Assert.Equal(1, body.localScale.x);
        Assert.True(Player.transform.position.x > x + 1);
        Run("joystick end", "button Jump down", "wait 0.2", "button Jump up");
        Assert.True(Player.transform.position.y > 2);
        Run("wait 1.5");
        x = Player.transform.position.x;
        Run("wait 0.5");
        Assert.Equal(x, Player.transform.position.x, 2);   // the joystick let go: it stands
    }

    /// <summary>
    /// A pistol press makes one bullet faster than 19 units per second and one shell, and leaves
    /// the shared count at -10. After the walk onto the machine gun, holding fire for 0.5 s uses
    /// some of the 48 rounds it brings, leaving 40 to 46. The bullets it fires carry hit power 2.
    /// </summary>
    [Fact]
    public void J08_Shoot_PistolUnlimited_FireButton_MachineGunCountsDown()
    {
        Load("TempleScene1");
        Wait(0.3f);
        Press("space");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.True(Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity.x > 19);
        Assert.Equal(1, Count("Shell(Clone)"));
        Assert.Equal(-10, Weapon.bulletNumber);
        Run("wait 0.5", "button Fire down", "button Fire up");
        Assert.Equal(3, Count("Bullet(Clone)"));   // Weapon's pistol and the older Gun
        Hold("right", 0.7f);
        Run("key space", "wait 0.5", "release space");
        Assert.InRange(Weapon.bulletNumber, 40, 46);
        Assert.Contains(Engine.SceneObjects(), g => g.name == "Bullet(Clone)" && g.GetComponent<Bullet>().hitPower == 2);
    }

    /// <summary>
    /// At x 134 the rocket flies into the level's bound and blasts there within a second. Seven
    /// GetRocket calls must then give seven distinct objects, which would fail if the spent rocket
    /// had gone into the pool twice and been handed out twice.
    /// </summary>
    [Fact]
    public void J08_Shoot_ARocketAtTheBoundGoesBackToThePoolOnce()
    {
        Load("TempleScene1");
        PlaceAt(30);   // the bazooka
        PlaceAt(134);
        Wait(0.5f);
        Press("space");
        Assert.NotNull(Find("rocket0"));
        Assert.True(WaitFor(() => Find("rocket0") == null, 1));   // blasted at the bound
        Assert.Equal(7, Enumerable.Range(0, 7).Select(i => ObjectManager.instance.GetRocket()).Distinct().Count());
    }

    /// <summary>
    /// The player starts with three grenades: icon 2 is opaque and icon 3 is dimmed to 100/255. One
    /// throw with z leaves 2. The grenade is still out 1.8 s later and gone within 0.4 s more,
    /// having killed two zombies and set off the drum. Each pickup, at x 5 and on the walk right
    /// from 18, adds one.
    /// </summary>
    [Fact]
    public void J09_Grenades_ThrowBlastCountAndPickUp()
    {
        Load("TempleScene1");
        Wait(0.3f);
        Assert.Equal(1f, Ui("GrenadeIcon2").color.a);
        Assert.Equal(100 / 255f, Ui("GrenadeIcon3").color.a, 3);
        PlaceAt(12);
        Wait(2.1f);   // the first wave is here
        Press("z");
        Assert.Equal(2, Player.grenadeCount);
        GameObject nade = Find("grenade0");
        Wait(1.8f);
        Assert.True(nade.activeSelf);
        Assert.True(WaitFor(() => !nade.activeSelf, 0.4f));   // blasted, back in the pool
        Assert.Equal(2, State.zombieKilled);   // by the blast itself, the drum listed first or not
        Assert.Null(Find("Drum"));       // set off
        Wait(0.3f);
        Assert.Equal(100 / 255f, Ui("GrenadeIcon2").color.a, 3);
        PlaceAt(5);
        Assert.Equal(3, Player.grenadeCount);
        Assert.Null(Find("GrenadePickup"));
        PlaceAt(18);
        Hold("right", 0.5f);
        Assert.Equal(4, Player.grenadeCount);
        Assert.Null(Find("BombPickup"));
    }

    /// <summary>
    /// A hit of 7 takes the 10 HP down to 3, and the health kit at x 55 brings it to 8, a gain of
    /// 5. The machine gun pickup sets the weapon's sprite and gives a full 48 rounds.
    /// </summary>
    [Fact]
    public void J10_Pickups_SwitchWeapon_HealthKitHeals()
    {
        Load("TempleScene1");
        Hold("right", 0.7f);
        Assert.Equal(Player.WeaponType.machine, Player.currentWeapon);
        Assert.Equal("Machine Gun 3", Get<SpriteRenderer>("weapon").sharedMaterial.mainTexture.name);
        Assert.Equal(48, Weapon.bulletNumber);
        Assert.Null(Find("Pickup"));
        Player.GetHit(7);   // bitten down to 3
        PlaceAt(55);
        Assert.Equal(8, Player.hp);
        Assert.Null(Find("HealthKit"));
    }

    /// <summary>
    /// After the machine gun and 1.4 s more, one zombie of each kind is out. Once a zombie bites,
    /// the blood overlay shows above 0.5 alpha. The first kill adds 100 to the score and leaves one
    /// zombie standing.
    /// </summary>
    [Fact]
    public void J11_Zombies_SpawnWalkBite_AndDie()
    {
        Load("TempleScene1");
        Hold("right", 0.7f);   // the machine gun
        Wait(1.4f);
        Assert.Equal(1, Count("Zombie(Clone)"));
        Assert.Equal(1, Count("ZombieStroller(Clone)"));
        Assert.True(WaitFor(() => Player.hp < 10, 3));
        Assert.True(Get<SpriteRenderer>("PlayerBlood").color.a > 0.5f);
        int score = StateManager.score;
        Run("key space");
        Assert.True(WaitFor(() => State.zombieKilled == 1, 3));
        Assert.Equal(score + 100, StateManager.score);
        Assert.NotNull(Find("explode0"));          // pooled body parts
        Assert.NotNull(Find("blood explode0"));
        Assert.Equal(1, Count("Zombie(Clone)") + Count("ZombieStroller(Clone)"));
    }

    /// <summary>
    /// The ammo left after firing before the chainsaw pickup, 40 to 47 rounds, must be the same
    /// after two WeaponBar clicks cycle back to the machine gun.
    /// </summary>
    [Fact]
    public void J10_Pickups_AmmoKeptAcrossTheChainsaw()
    {
        Load("TempleScene1");
        PlaceAt(4);   // the machine gun
        Wait(1);      // in its slot
        Run("key space", "wait 0.3", "release space");
        int ammo = Weapon.bulletNumber;
        Assert.InRange(ammo, 40, 47);
        PlaceAt(50);   // the chainsaw
        Wait(0.4f);
        Run("click WeaponBar", "click WeaponBar");   // the pistol, then the machine gun
        Assert.Equal(Player.WeaponType.machine, Player.currentWeapon);
        Assert.Equal(ammo, Weapon.bulletNumber);
    }

    /// <summary>
    /// With the player over 30 units away, the stroller must cover more than one unit in 0.5 s
    /// rather than turning about in place.
    /// </summary>
    [Fact]
    public void J11_Zombies_StrollerFarFromThePlayerWalksOn()
    {
        Load("TempleScene1");
        Wait(2.2f);    // the first wave, at x 12
        PlaceAt(60);   // over 30 units away
        Transform stroller = Find("ZombieStroller(Clone)").transform;
        float x = stroller.position.x;
        Wait(0.5f);
        Assert.True(Mathf.Abs(stroller.position.x - x) > 1);   // it does not turn about every step
    }

    /// <summary>
    /// Four shotgun blasts, 0.5 s apart, clear both zombies of the first wave. Several pellets may
    /// hit each zombie, yet the kills must count 2 and the score must rise by exactly 200.
    /// </summary>
    [Fact]
    public void J11_Zombies_ShotgunPelletsCountEachKillOnce()
    {
        Load("TempleScene1");
        PlaceAt(26);   // the shotgun
        Wait(0.5f);
        PlaceAt(9);
        Wait(1.4f);    // the first wave, two zombies, is here
        int score = StateManager.score;
        for (int i = 0; i < 4; i++) Run("key space", "release space", "wait 0.5");
        Assert.Equal(0, Count("Zombie(Clone)") + Count("ZombieStroller(Clone)"));
        Assert.Equal(2, State.zombieKilled);
        Assert.Equal(score + 200, StateManager.score);
    }

    /// <summary>
    /// Two jumps, each with an x shot 0.03 s after take-off, must leave some zombie head at hp 1.
    /// </summary>
    [Fact]
    public void J11_Zombies_JumpingPistolShotsReachTheHead()
    {
        Load("TempleScene1");
        Run("wait 2", "key up", "release up", "wait 0.03", "key x", "release x", "wait 1");   // pistol shots from jumps, at head height
        Run("key up", "release up", "wait 0.03", "key x", "release x", "wait 0.6");
        Assert.Contains(Engine.SceneObjects(), g => g.name == "ZombieHead" && g.GetComponent<ZombieHead>().hp == 1);
    }

    /// <summary>
    /// Each boss hit takes 3 HP. The player drops from 10 to 7 when the boss arrives, is still at 7
    /// after 1.7 s and at 4 by 1.9 s, which puts the next hit between them, at 1.8 s. One pistol
    /// shot leaves the boss at 39.
    /// </summary>
    [Fact]
    public void J12_Boss_ChasesAndHitsEvery1_8s()
    {
        Load("TempleScene1");
        PlaceAt(92);
        Assert.True(WaitFor(() => Player.hp < 10, 3));
        Assert.Equal(7, Player.hp);
        Assert.True(Find("Boss").transform.position.x < 97);
        Wait(1.7f);
        Assert.Equal(7, Player.hp);
        Wait(0.2f);
        Assert.Equal(4, Player.hp);
        Press("space");
        Wait(0.3f);
        Assert.Equal(39, Get<Health>("Boss").hp);
    }

    /// <summary>
    /// A shot from x 12 sets off the drum within a second, and its TNT explosion follows within
    /// half a second. The hammer picked up near 44 smashes Drum2 with one swing.
    /// </summary>
    [Fact]
    public void J13_Drums_BulletsSetOffTnt_HammerSmashes()
    {
        Load("TempleScene1");
        PlaceAt(12);
        Press("space");
        Assert.True(WaitFor(() => Find("Drum") == null, 1));
        Assert.True(WaitFor(() => Find("TNT(Clone) Explosion") != null, 0.5f));
        PlaceAt(43);
        Hold("right", 0.4f);   // the hammer at 44
        Assert.Equal(Player.WeaponType.hammer, Player.currentWeapon);
        Press("space");
        Assert.True(WaitFor(() => Find("Drum2") == null, 0.5f));
    }

    /// <summary>
    /// One second in, the kill count reads 0 of 6 and the clock 2:59. A hit of 5 shows 5 in the
    /// health text and a life bar of width 100. The weapon icon and bullet count follow the current
    /// weapon, with Inf for the pistol. Setting six kills directly shows the arrow.
    /// </summary>
    [Fact]
    public void J14_Hud_GoalTimerLifeWeaponBarArrow()
    {
        Load("TempleScene1");
        Wait(1);
        Assert.Equal("0/6", Text("KillCount"));
        Assert.Equal("2:59", Text("Timer"));
        Assert.False(State.arrow.activeSelf);
        Player.GetHit(5);   // a bite
        Wait(0.1f);
        Assert.Equal(100, Ui("LifeSprite").width);
        Assert.Equal("Health: 5", Get<GUIText>("UIHealth").text);
        Hold("right", 0.7f);
        Wait(0.4f);
        Assert.Equal("machine3", Ui("WeaponIcon").spriteName);
        Assert.Equal("48", Text("BulletCount"));
        Press("c");
        Wait(0.4f);
        Assert.Equal("pistol", Ui("WeaponIcon").spriteName);
        Assert.Equal("Inf", Text("BulletCount"));
        Run("click WeaponBar", "wait 0.4");
        Assert.Equal("machine3", Ui("WeaponIcon").spriteName);
        Assert.Equal("48", Text("BulletCount"));
        State.zombieKilled = 6;   // as six kills would
        Wait(0.3f);
        Assert.True(State.arrow.activeSelf);
        Assert.Equal("6/6", Text("KillCount"));
    }

    /// <summary>
    /// The machine gun is in hand at the start, so the 1st, 3rd and 5th presses must give the
    /// pistol and the others the machine gun: each press of c toggles exactly once.
    /// </summary>
    [Fact]
    public void J14_WeaponBar_EveryPressOfCSwaps()
    {
        Load("TempleScene1");
        Hold("right", 0.7f);   // the machine gun
        Wait(0.4f);            // in its slot
        for (int i = 0; i < 6; i++)
        {
            Press("c");
            Assert.Equal(i % 2 == 0 ? Player.WeaponType.pistol : Player.WeaponType.machine, Player.currentWeapon);
        }
    }

    /// <summary>
    /// At most ten pistol shots are fired, stopping once two zombies are down. The kill count, both
    /// score texts and the total must then agree on 200 more points, and the taunt sound must be
    /// playing.
    /// </summary>
    [Fact]
    public void J14_Score_ShowsThePointsOfKills_AndTaunts()
    {
        Load("TempleScene1");
        int score = StateManager.score;
        Wait(2.2f);
        for (int i = 0; i < 10 && State.zombieKilled < 2; i++) Run("key space", "wait 0.15", "release space", "wait 0.15");   // pistol shots
        Assert.Equal("2/6", Text("KillCount"));
        Assert.Equal(score + 200, StateManager.score);
        Assert.Equal("Score: " + StateManager.score, Get<GUIText>("Score").text);
        Assert.Equal("Score: " + StateManager.score, Get<GUIText>("ScoreShadow").text);
        Assert.True(Player.tauntSound.isPlaying);
    }

    /// <summary>
    /// Pause toggles timeScale between 0 and 1. The spikes left of -24 take all the HP, show the
    /// fail panel with the kills and stop time, and restart resumes at 10 HP. Placed at -35, off
    /// the left end, the player and the HUD are removed, and the level is back about 2 s later. In
    /// City1, p pauses and resumes.
    /// </summary>
    [Fact]
    public void J15_Lose_FailPanel_Restart_Pause()
    {
        Load("TempleScene1");
        Run("click PauseButton");
        Assert.Equal(0, Time.timeScale);
        Run("click PauseButton");
        Assert.Equal(1, Time.timeScale);
        PlaceAt(-24);
        Hold("left", 0.5f);   // onto the spikes
        Assert.Equal(0, Player.hp);
        Assert.NotNull(Find("FailPanel"));
        Assert.Equal("0/6", Text("FailPanelKills"));
        Assert.Equal(0, Time.timeScale);
        Run("click RestartLevel");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("FailPanel"));
        Assert.Equal(10, Player.hp);
        PlaceAt(-35);   // off the left end, into the kill zone
        Assert.True(WaitFor(() => Find("Player") == null, 2));
        Assert.Null(Find("LifeSprite"));
        Wait(2.1f);
        Assert.NotNull(Find("Player"));   // reloaded
        Load("City1");
        Press("p");
        Assert.Equal(0, Time.timeScale);
        Press("p");
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// The camera rig is ParentCamera, and Main Camera has no CameraFollow. After the walk left,
    /// the camera rests at the left bound, x 0, y 3. From x 30 it ends within one unit of the
    /// player. Fog and shadow track the player's x, the mountains sit at 0.8 of the camera's x, and
    /// Road1 sits at 40.
    /// </summary>
    [Fact]
    public void J16_Camera_FollowsWithDeadZone_ClampedToBounds()
    {
        Load("TempleScene1");
        Transform cam = Find("ParentCamera").transform;
        Assert.Same(cam, Find("Main Camera").transform.parent);
        Assert.Null(Get<CameraFollow>("Main Camera"));
        Hold("left", 0.5f);
        Assert.Equal(0, cam.position.x);   // clamped at the level's left bound
        Assert.Equal(3, cam.position.y);
        PlaceAt(30);
        Hold("right", 0.1f);
        Wait(1);
        Assert.InRange(cam.position.x, 29, 31);
        Assert.Equal(Player.transform.position.x, Find("Fog").transform.position.x, 2);
        Assert.Equal(Player.transform.position.x, Find("PlayerShadow").transform.position.x, 2);
        Assert.Equal(0.8f * cam.position.x, Find("Mountains").transform.position.x, 1);
        Assert.Equal(40, Find("Road1").transform.position.x, 2);   // leapfrogged ahead of Road2
    }

    /// <summary>
    /// Some dressing waits for time or for the player: FrontThunder and Fly3 appear only later. The
    /// second WaitFor's limit, 10 - Time.time seconds, ends at about 10 s of game time, and gives a
    /// single check if that time has already passed. StarField must hold 3 to 5 children.
    /// </summary>
    [Fact]
    public void J17_LevelDressing_ComesAlive()
    {
        Load("TempleScene1");
        Assert.Null(Find("FrontThunder"));
        Assert.NotNull(Find("Fly1"));
        Assert.Null(Find("Fly3"));
        Assert.InRange(Find("StarField").transform.childCount, 3, 5);
        Assert.Equal("Foreground", Get<Renderer>("SmokePuff").sortingLayerName);
        Assert.Equal("Foreground", Get<Renderer>("Embers").sortingLayerName);
        Assert.Equal(3000, Get<Renderer>("Water").sharedMaterial.renderQueue);
        Assert.Equal("survivor skin", Get<SpriteRenderer>("Survivor").sharedMaterial.mainTexture.name);
        PlaceAt(40);   // away from the first wave
        Assert.True(WaitFor(() => CameraShake.shaking, 9));   // the train passes
        Assert.True(Find("Train").transform.position.x > -60);
        Assert.True(WaitFor(() => Find("FrontThunder") != null, 10 - Time.time));
        Assert.NotNull(Find("Fly3"));
        Assert.Null(Find("FarTemple"));   // 50 units away
        Assert.Contains(Engine.SceneObjects(), g => g.name == "Zombie(Clone)" && g.transform.position.x > 70);   // TestSpawner
        PlaceAt(32);
        Press("space");
        Assert.True(Get<AudioSource>("Shield").isPlaying);
        PlaceAt(137);
        Run("key space");   // at the bound: BulletHit and its GroundSpark
        Assert.True(WaitFor(() => Count("GroundSparkFx(Clone)") > 0, 0.5f));
    }
}
