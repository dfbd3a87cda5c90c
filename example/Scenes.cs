// The game's scenes, built in code: what the editor's scene files held (objects, components, their
// settings, prefabs), with blank placeholder art.
using System.Collections.Generic;
using System.Linq;
using Soomla.Zombie;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Static, so it is shared by every call to Register and is never reset, not even when the
    /// scenes are rebuilt.
    /// </summary>
    static bool registered;

    // Registers the scenes in build order (indexes 0..10); a second call does nothing.
    public static void Register()
    {
        if (registered) return;
        // Set before any scene is registered, so a call that arrives while registration is still
        // running also returns at once.
        registered = true;
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("MainMenu", MainMenu);
        // Registration order sets the build index: Splash 0, MainMenu 1, Stage 2, TempleScene 3,
        // the six levels 4 to 9, shop 10.
        Engine.RegisterScene("Stage", Stage);
        Engine.RegisterScene("TempleScene", TempleScene);
        // All six levels share one builder. Since C# 5 each foreach pass has its own level
        // variable, so each lambda keeps its own name: "TempleScene3" builds
        // Level("TempleScene3").
        foreach (string level in new[] { "City1", "TempleScene1", "TempleScene2", "TempleScene3", "TempleScene4", "TempleScene5" })
            Engine.RegisterScene(level, () => Level(level));
        Engine.RegisterScene("shop", Shop);
    }

    // ---- helpers ----

    // A scene object at (x, y), local to parent when there is one.
    static GameObject Make(string name, float x, float y, Transform parent = null, string tag = null, bool active = true)
    {
        // With a parent, x and y are local to it; without one they are world coordinates. z is
        // always 0.
        GameObject go = new GameObject(name);
        if (parent != null) { go.transform.parent = parent; go.transform.localPosition = new Vector3(x, y, 0); }
        else go.transform.position = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        // The object is made active and then switched off, so the components added later go onto
        // an inactive object.
        if (!active) go.SetActive(false);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    static GameObject Prefab(string name, string tag = null)
    {
        // The object comes from Engine.CreatePrefab rather than new GameObject, and its tag is set
        // only when one is passed.
        GameObject go = Engine.CreatePrefab(name);
        if (tag != null) go.tag = tag;
        return go;
    }

    static SpriteRenderer Art(GameObject go, string sprite, float alpha = 1f, Material mat = null)
    {
        // The sprite comes from its name, and the tint stays white with only alpha changed, so
        // alpha 0 hides the art until something raises it.
        SpriteRenderer r = Add<SpriteRenderer>(go);
        r.sprite = new Sprite(sprite);
        r.color = new Color(1, 1, 1, alpha);
        // With no material passed the renderer keeps its own. A material that is passed is set as
        // sharedMaterial, so the same instance can be held elsewhere too.
        if (mat != null) r.sharedMaterial = mat;
        return r;
    }

    /// <summary>
    /// An effect prefab whose sprite has the same name as the prefab.
    /// </summary>
    static GameObject Fx(string name) { GameObject go = Prefab(name); Art(go, name); return go; }

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false)
    {
        BoxCollider2D c = Add<BoxCollider2D>(go);
        c.size = new Vector2(w, h);
        // A trigger box reports overlaps but does not block. A solid box is what rests on the
        // ground.
        c.isTrigger = trigger;
        return c;
    }

    static Rigidbody2D Body(GameObject go, float gravity = 1f, float mass = 1f, bool kinematic = false)
    {
        Rigidbody2D b = Add<Rigidbody2D>(go);
        b.gravityScale = gravity;
        b.mass = mass;
        // Defaults are gravity 1, mass 1 and dynamic. A kinematic body is moved by code, not by
        // forces.
        b.isKinematic = kinematic;
        return b;
    }

    static UISprite Ui(string name, float x, float y, Transform parent, string sprite, int w = 100, int h = 100, bool active = true)
    {
        // Each sprite gets a fresh object under parent. Width and height are NGUI pixels, 100 by
        // 100 unless given.
        UISprite s = Add<UISprite>(Make(name, x, y, parent, null, active));
        s.spriteName = sprite;
        s.width = w;
        s.height = h;
        return s;
    }

    static UILabel Label(string name, float x, float y, Transform parent, string text)
    {
        UILabel l = Add<UILabel>(Make(name, x, y, parent));
        l.text = text;
        return l;
    }

    // An NGUI button: a sprite named after it plus the script that takes its OnClick.
    static T Button<T>(string name, float x, float y, Transform parent = null) where T : Component
    {
        // For example, Button<PlayClick>("Play", 0, 1) makes an object "Play" with sprite "Play"
        // and returns its PlayClick.
        return Add<T>(Ui(name, x, y, parent, name).gameObject);
    }

    static GUIText Text(string name, float x, float y, Transform parent, string text)
    {
        GUIText t = Add<GUIText>(Make(name, x, y, parent));
        t.text = text;
        return t;
    }

    /// <summary>
    /// Both builders keep the order of their arguments, so index i holds the i-th name.
    /// </summary>
    static Texture2D[] Textures(params string[] names) { return names.Select(n => new Texture2D(n)).ToArray(); }
    static Sprite[] Sprites(params string[] names) { return names.Select(n => new Sprite(n)).ToArray(); }

    static GameObject MainCamera(float x, float y)
    {
        GameObject cam = Make("Main Camera", x, y, null, "MainCamera");
        // Make left z at 0; the camera is then moved to z -10 so it sits in front of the sprites,
        // which all lie at z 0.
        cam.transform.position = new Vector3(x, y, -10);
        Add<Camera>(cam);
        return cam;
    }

    // ---- Splash, menus, stage select ----

    static void Splash()
    {
        MainCamera(0, 0);
        GameObject splash = Make("Splash", 0, 0);
        Art(splash, "splash", 0f);   // faded in by Splash
        Add<Splash>(splash);
    }

    static void MainMenu()
    {
        MainCamera(0, 0);
        // The store starts here, so it is ready before a level reads the life upgrades.
        StoreManager store = Add<StoreManager>(Make("StoreManager", 0, 0));
        // The store's coin and gem labels sit at the top left. Shop places them the same way.
        store.coin = Label("Coins", -5f, 3.2f, null, "0");
        store.gem = Label("Gems", -3.5f, 3.2f, null, "0");
        // One Material instance is both levels.mat[0] and the background renderer's
        // sharedMaterial, so both refer to the same object.
        Material menuMat = new Material("menu background");
        GameObject lm = Make("LevelManager", 5f, -3.3f);
        LevelManager levels = Add<LevelManager>(lm);
        // The GUIText shares the LevelManager's object.
        levels.ln = Add<GUIText>(lm);
        levels.mat = new[] { menuMat };
        // The menu is never dark; the levels set this from their scene name.
        levels.isDarkLevel = false;
        GameObject bg = Make("Background", 0, 0);
        Art(bg, "menu background", 1f, menuMat);
        Add<MakeDark>(bg);
        // "Play" leads to the stage select scene registered as "Stage".
        Button<PlayClick>("Play", 0, 1).levelName = "Stage";
        Button<PlayClick>("Continue", 0, 0).levelName = "";   // the level StageCamera last selected
        Button<StoreClicked>("Store", 0, -1);
        Add<OnLevelLoaded>(Make("OnLevelLoaded", 0, 0));
        // Achievements: a template row that AchievementList copies 24 times, 200 (NGUI pixels) apart.
        GameObject panel = Make("Achievements", 1.5f, 3f);
        panel.transform.localScale = new Vector3(0.005f, 0.005f, 1);   // 200 pixels = 1 unit
        AchievementList list = Add<AchievementList>(panel);
        GameObject row = Make("AchievementItem", 0, 0, panel.transform);
        SingleAchievItem item = Add<SingleAchievItem>(row);
        // In row pixels, Desc sits 60 below Name, Stat at x 500, the coin count at 700. The coin
        // and gem icons share one spot at x 800.
        item.name = Label("Name", 0, 0, row.transform, "");
        item.desc = Label("Desc", 0, -60, row.transform, "");
        item.stat = Label("Stat", 500, 0, row.transform, "");
        item.coin_count = Label("CoinCount", 700, 0, row.transform, "");
        item.coin = Ui("Coin", 800, 0, row.transform, "coin", 40, 40).gameObject;
        item.gem = Ui("Gem", 800, 0, row.transform, "gem", 40, 40).gameObject;
        list.item = row.transform;
    }

    static void Stage()
    {
        MainCamera(0, 0);
        Add<OnLevelLoaded>(Make("OnLevelLoaded", 0, 0));
        // The title is kept so that the main menu button's enableList can hold it.
        GameObject title = Label("StageTitle", 0, 3f, null, "Select a stage").gameObject;
        Button<Stage>("TempleScene", -3f, 0);   // loads the scene of its own name
        Button<Stage>("City1", 3f, 0);
        Button<StagePlay>("StagePlay", 0, -2f);
        // Its enableList holds only the title.
        Button<MainMenuClicked>("MainMenuButton", -5f, -3f).enableList = new[] { title };
        Button<SelectStages>("SelectStages", -3f, -3f);
        Button<StageBack>("StageBack", 5f, -3f);
    }

    // The Temple stage map: a marker on the furthest level reached; a tap on it loads that level.
    static void TempleScene()
    {
        GameObject cam = MainCamera(0, 0);
        // StageCamera sits on the main camera itself.
        StageCamera sc = Add<StageCamera>(cam);
        sc.levelName = "TempleScene";
        sc.stageName = "Temple";
        sc.size = 5;
        // Five map points, one per level TempleScene1 to TempleScene5; x runs -5 to 5 in steps of
        // 2.5 and y alternates -1 and 1. size matches the length of this list.
        sc.posList = new[] { new Vector3(-5, -1, 0), new Vector3(-2.5f, 1, 0), new Vector3(0, -1, 0), new Vector3(2.5f, 1, 0), new Vector3(5, -1, 0) };
        Art(Make("Map", 0, 0), "temple map");
        GameObject marker = Make("invisible touch", 0, 0);
        Art(marker, "level marker");
        Box(marker, 1, 1);
        // With gravity 0 and kinematic, the marker stays where it is put. Its solid 1×1 box is
        // what a tap has to hit.
        Body(marker, 0, 1, true);
        Art(Make("Touch", 0, 0), "touch");
        Art(Make("Effect", 0, 0), "marker glow");
        Add<OnLevelLoaded>(Make("OnLevelLoaded", 0, 0));
        Button<StageBack>("StageBack", 5f, -3f);
    }

    // ---- the levels: City1 and TempleScene1..5 ----

    static void Level(string scene)
    {
        // The Enemy layer index is looked up once and handed to the zombies, drums and boss below.
        int enemy = LayerMask.NameToLayer("Enemy");

        // Prefabs: effects, projectiles, pooled explosives, zombies.
        GameObject explosion = Fx("Explosion"), circle = Fx("ExplosionCircle"), groundExplosion = Fx("GroundExplosion");
        // The explosion prefab carries its own AudioSource.
        Add<AudioSource>(explosion);
        GameObject blood = Fx("Blood");
        GameObject sparkFx = Fx("GroundSparkFx");
        Add<Spark>(sparkFx);
        GameObject pickupFx = Fx("PickupEffect");
        Add<Spark>(pickupFx);
        Add<PlayAnim>(pickupFx);
        GameObject hit = Fx("BulletHit");
        Add<Spark>(hit);   // the flash goes at once; BulletHit's debris lives 2 s
        // Each debris piece is its own prefab with a small solid box and a dynamic body (see
        // Debris).
        Add<BulletHit>(hit).hits = new[] { Debris("Debris0"), Debris("Debris1") };
        // GroundSpark gets the same GroundSparkFx prefab that the weapon's groundSpark uses.
        Add<GroundSpark>(hit).spark = sparkFx;

        GameObject bulletGo = Fx("Bullet");
        bulletGo.tag = "Bullet";
        // With gravity 0 the bullet flies straight. The long thin trigger box registers hits
        // without bouncing off.
        Rigidbody2D bullet = Body(bulletGo, 0);
        Box(bulletGo, 0.8f, 0.15f, true);
        Add<Bullet>(bulletGo).hit = hit;
        GameObject shellGo = Fx("Shell");
        // Shells fall under gravity 1 with mass 3, and their solid box lets them land on the
        // ground.
        Rigidbody2D shell = Body(shellGo, 1, 3);
        Box(shellGo, 0.2f, 0.1f);
        Add<Shell>(shellGo);
        Add<AudioSource>(shellGo);
        GameObject laserGo = Fx("LaserBeam");
        // The laser beam has no gravity and a trigger box 2 wide, like the bullet.
        Rigidbody2D laser = Body(laserGo, 0);
        Box(laserGo, 2f, 0.3f, true);
        Add<LaserBeam>(laserGo);

        GameObject grenade = Fx("Grenade");
        Body(grenade);
        Box(grenade, 0.3f, 0.3f);          // lands on the ground
        Box(grenade, 0.6f, 0.6f, true);    // blasts on touching a zombie
        Grenade g = Add<Grenade>(grenade);
        // Grenade and TNT share the explosion prefabs and differ in radius: 7 for the grenade, 5
        // for TNT.
        g.explosion = explosion; g.explosionCircle = circle; g.explosionRadius = 7;
        Add<AudioSource>(grenade);
        GameObject tnt = Fx("TNT");
        // TNT has no body or collider of its own, unlike the grenade.
        Grenade t = Add<Grenade>(tnt);
        t.explosion = explosion; t.explosionCircle = circle; t.explosionRadius = 5;
        Add<AudioSource>(tnt);
        GameObject rocket = Fx("Rocket");
        Body(rocket, 0);
        Box(rocket, 0.6f, 0.3f, true);
        Rocket r = Add<Rocket>(rocket);
        // The rocket gets the circle and the ground explosion but not the explosion prefab.
        r.explosionCircle = circle; r.groundExplosion = groundExplosion;

        GameObject bodyParts = Prefab("ExplodeBodyPart");
        Add<AudioSource>(bodyParts);
        ExplodeBodyPart ebp = Add<ExplodeBodyPart>(bodyParts);
        // Four solid parts BodyPart0 to BodyPart3, inactive under the prefab.
        ebp.bodyPart = Parts(bodyParts, "BodyPart", 4, true);
        ebp.screenBlood = Fx("ScreenBlood");
        Add<ScreenBlood>(ebp.screenBlood);
        // Four sprites per array, one for each body part and each screen blood frame.
        ebp.test = Sprites("arm", "leg", "head", "torso");
        ebp.screenBloodTest = Sprites("screen blood 0", "screen blood 1", "screen blood 2", "screen blood 3");
        GameObject bloodBurst = Prefab("ExplodeBlood");
        // Three drops with no collider, so they pass through everything.
        Add<ExplodeBlood>(bloodBurst).bodyPart = Parts(bloodBurst, "Drop", 3, false);

        // The two zombie types differ in hp, 4 and 3, and share the one blood effect.
        GameObject zombie = Zombie("Zombie", Boss.ZombieType.ZombieDefault, 4, enemy, blood);
        GameObject stroller = Zombie("ZombieStroller", Boss.ZombieType.ZombieStroll, 3, enemy, blood);

        // Camera: CameraShake wraps it in "ParentCamera" with a CameraFollow that takes the bounds of
        // this one, and destroys this one.
        GameObject cam = MainCamera(0, 0);
        // The follow range ends at x 134, where StateManager's arrow is placed.
        CameraFollow follow = Add<CameraFollow>(cam);
        follow.minXAndY = new Vector2(0, 3);
        follow.maxXAndY = new Vector2(134, 4);
        // CameraFollow is added first, so it is already on the camera when CameraShake is
        // attached.
        Add<CameraShake>(cam);

        // Managers.
        GameObject lmGo = Make("LevelManager", 0, 0);
        LevelManager lm = Add<LevelManager>(lmGo);
        lm.ln = Add<GUIText>(lmGo);
        // lm.mat holds the sky material first and the ground material second. The same instances
        // draw the background and the ground below.
        Material bgMat = new Material("level background"), groundMat = new Material("ground");
        lm.mat = new[] { bgMat, groundMat };
        // Only TempleScene3 is dark: Level("TempleScene3") gives true, and "City1" or any other
        // level gives false.
        lm.isDarkLevel = scene == "TempleScene3";
        StateManager sm = Add<StateManager>(Make("StateManager", 0, 0));
        // The arrow sits at (134, 3), the end of the camera's follow range.
        sm.arrow = Make("Arrow", 134, 3);
        Art(sm.arrow, "go arrow");
        sm.timeToSurvive = 180;
        sm.weaponSprite = Sprites("pistol", "machine1", "9", "14", "shotgun1", "13", "1");
        // ObjectManager sits at y -20, below even the Remover at y -10.
        ObjectManager om = Add<ObjectManager>(Make("ObjectManager", 0, -20));
        // These are the same prefab objects the weapon, drums and rocket use, so one copy of each
        // serves the whole level.
        om.tnt = tnt; om.grenadePref = grenade; om.rocketPref = rocket; om.explodePref = bodyParts; om.bloodExplosion = bloodBurst;
        om.explosion = explosion; om.explosionCircle = circle; om.groundExplosion = groundExplosion;

        // The ground (x -30..150), spikes ("Dead") near its left end, and a kill zone below it all.
        GameObject bg = Make("Background", 60, 3);
        Art(bg, "sky", 1f, bgMat);
        Add<MakeDark>(bg);
        Add<DarkIt>(bg);
        GameObject ground = Make("Ground", 60, -1, null, "ground");
        Art(ground, "ground", 1f, groundMat);
        // The box's centre is at y -1 and it is 2 high, so the top of the ground is y 0, the
        // surface everything below stands on.
        Box(ground, 180, 2);
        Add<MakeDark>(ground);
        // The spikes at x -26 lie inside the ground's left end at -30, and their box is solid.
        GameObject dead = Make("Dead", -26, 0.5f, null, "Dead");
        Art(dead, "spikes");
        Box(dead, 1, 1);
        GameObject remover = Make("Remover", 60, -10);
        // The trigger is 400 wide around x 60, covering -140 to 260 at y -10, wider than the
        // ground above it.
        Box(remover, 400, 2, true);
        Add<Remover>(remover).splash = Fx("Splash");
        // A solid wall 20 high at x 140; the EnemyManager's endPos is also 140.
        GameObject bound = Make("Bound", 140, 5, null, "Bound");
        Box(bound, 1, 20);

        // The player: body and animation in "player", the gun in "weapon".
        GameObject pl = Make("Player", 0, 1, null, "Player");
        // The player has gravity 2 and mass 3.
        Body(pl, 2, 3);
        // At y 1 with a box 2 high, the player spans y 0 to 2 and starts standing on the ground's
        // top.
        Box(pl, 1, 2);
        Player player = Add<Player>(pl);
        player.speed = 6;
        player.grenadeCount = 3;
        // Each sound field gets its own AudioSource on the player, four in all.
        player.pickupSound = Add<AudioSource>(pl);
        player.playerBiteSound = Add<AudioSource>(pl);
        player.lifePickSound = Add<AudioSource>(pl);
        player.tauntSound = Add<AudioSource>(pl);
        player.playerMat1 = new Material("soldier body");
        player.playerMat2 = new Material("soldier arms");
        // "character 1" to "character 17", so index i holds character i+1. The shop builds the
        // same 17 names.
        player.character = Enumerable.Range(1, 17).Select(i => new Texture2D("character " + i)).ToArray();
        // The blood overlay is a camera child, so it moves with the view. It starts at alpha 0.
        player.playerBlood = Art(Make("PlayerBlood", 0, 0, cam.transform), "player blood", 0f);
        // The lowercase "player" child carries the animation and the soldier art. The Player
        // object carries physics and logic.
        GameObject body = Make("player", 0, 0, pl.transform);
        Add<Animation>(body);
        Art(body, "soldier", 1f, player.playerMat1);
        player.player = body;
        GameObject wGo = Make("weapon", 0.6f, 0.2f, body.transform);
        for (int i = 0; i < 4; i++) Add<AudioSource>(wGo);   // pistol, machine gun, empty, hammer hit
        Weapon weapon = Add<Weapon>(wGo);
        // The assignment inside the call stores the new material on the weapon and hands that same
        // instance to the renderer.
        Art(wGo, "weapon", 1f, weapon.weaponMat = new Material("weapon"));
        // One per WeaponType; the names are keys of StateManager.weaponMap (WeaponBar's icons).
        weapon.weaponTex = Textures("pistol", "4", "hammer", "chainsaw", "shotgun", "bazooka", "Laser");
        weapon.bullet = bullet; weapon.shell = shell; weapon.laserbeam = laser;
        // GetComponent finds the bodies that Body added to the rocket and grenade prefabs above.
        weapon.rocket = rocket.GetComponent<Rigidbody2D>(); weapon.grenadePref = grenade.GetComponent<Rigidbody2D>();
        // The muzzle flash starts inactive at the barrel end, and the same object is shared with
        // the older gun below.
        weapon.spark = Make("spark", 1f, 0.1f, wGo.transform, null, false);
        Art(weapon.spark, "muzzle flash");
        Add<Spark>(weapon.spark);
        weapon.groundSpark = sparkFx;
        weapon.blood = blood;
        player.weapon = weapon;
        Gun gun = Add<Gun>(Make("gun", 0.6f, 0.4f, body.transform));   // the older gun: fires on the Fire button
        // The gun's rocket field receives the bullet body, and it fires every 0.5.
        gun.rocket = bullet; gun.spark = weapon.spark; gun.rate = 0.5f; gun.isRandom = true;

        // Along the way: pickups, zombies, a drum, the boss, the bound.
        WeaponPickup("Pickup", 4, pickupFx, Player.WeaponType.machine, "Machine Gun 3");
        // Pick puts every pickup at y 1 with a 1×1 trigger; this one sits at x 6.
        Add<GrenadePickup>(Pick("GrenadePickup", 6, "Grenade", pickupFx));
        Add<HealthKit>(Pick("HealthKit", 56, "HealthKit", pickupFx)).healthValue = 5;
        // The EnemyManager starts at x 12, gets both zombie types and the StateManager, and ends
        // at the wall's x.
        EnemyManager em = Add<EnemyManager>(Make("EnemyManager", 12, 1));
        em.zombieList = new[] { zombie, stroller };
        em.stateM = sm;
        em.endPos = 140;
        // A drum at x 16 that throws the TNT prefab, with health 2.
        Drum("Drum", 16, tnt, enemy);
        GameObject crate = Make("BombCrate", 20, 9);   // a parachute crate; the bomb drops off on landing
        Add<Animator>(crate);
        // Gravity 0.3 makes the crate fall slowly. Its own box is only a trigger.
        Body(crate, 0.3f);
        Box(crate, 1, 1, true);
        Art(crate, "parachute");
        // The bomb hangs one unit below the crate centre, as its child.
        GameObject bomb = Make("BombPickup", 0, -1, crate.transform, "BombPickup");
        Art(bomb, "bomb");
        Box(bomb, 0.8f, 0.8f);
        // Like the grenade, the bomb has a solid box and a larger trigger box.
        Box(bomb, 1f, 1f, true);
        Add<BombPickup>(bomb).pickupClip = new AudioClip("bomb pickup");
        Add<AudioSource>(bomb);
        Add<Drum>(bomb).health = 1000;   // the explosive a rocket sets off on a "BombPickup"; bullets barely dent it
        WeaponPickup("PickupShotgun", 26, pickupFx, Player.WeaponType.shotgun, "Shot Gun 2");
        WeaponPickup("PickupBazooka", 30, pickupFx, Player.WeaponType.bazooka, "bazooka");
        // The shield at x 34 has only a trigger box, so it blocks nothing physically.
        GameObject shield = Make("Shield", 34, 1.3f);
        Art(shield, "shield");
        Box(shield, 0.5f, 2, true);
        Add<AudioSource>(shield);
        Add<Shield>(shield);
        WeaponPickup("PickupLaser", 38, pickupFx, Player.WeaponType.laser, "Laser 2");
        WeaponPickup("PickupHammer", 44, pickupFx, Player.WeaponType.hammer, "Hammer 3");
        Drum("Drum2", 47, tnt, enemy);
        WeaponPickup("PickupChainsaw", 50, pickupFx, Player.WeaponType.chainsaw, "chainsaw");
        // Only the default zombie spawns here, at x 80, with spawnTime 10 and spawnDelay 5.
        TestSpawner ts = Add<TestSpawner>(Make("TestSpawner", 80, 1));
        ts.enemies = new[] { zombie };
        ts.spawnTime = 10; ts.spawnDelay = 5;
        Add<ParticleSystem>(Make("SpawnSmoke", 0, 0, ts.transform));
        // The boss shares the "Zombie" tag and the Enemy layer with ordinary zombies.
        GameObject bossGo = Make("Boss", 100, 1.5f, null, "Zombie");
        bossGo.layer = enemy;
        Body(bossGo, 1, 2);
        Boss boss = Add<Boss>(bossGo);
        // The boss's box is 1.5×3 against a zombie's 1×1.6, and its hitValue is 3 against their 1.
        boss.hitbox = Box(bossGo, 1.5f, 3);
        boss.hitValue = 3;
        // Skin takes a Boss. Zombie passes it a ZombieBehave, which therefore has to be a Boss for
        // this to compile.
        Skin(boss, "boss");
        // The feet trigger sits at y -1.5, the bottom of the boss's 3-high box.
        GameObject bossFeet = Make("ChildColBoss", 0, -1.5f, bossGo.transform);
        Box(bossFeet, 1.2f, 0.2f, true);
        Add<ChildColBoss>(bossFeet);
        Health bossHealth = Add<Health>(bossGo);
        bossHealth.type = Health.BossOrZombie.Boss;
        // The boss has 40 hp, against 4 or 3 for the zombies.
        bossHealth.hp = 40;
        bossHealth.blood = blood;
        bossHealth.healthBar = Art(Make("BossHealthBar", 0, 2f, bossGo.transform), "health bar");
        Add<BossHealth>(bossGo);

        // Level dressing.
        GameObject dressing = Make("LevelObjects", 0, 0);
        Add<LevelObjects>(dressing);
        Transform d = dressing.transform;
        // Two wagons at local x 0 and -8, with the train starting at x -60.
        Train train = Add<Train>(Make("Train", -60, 2, d));
        train.trains = new[] { Art(Make("Wagon1", 0, 0, train.transform), "wagon").gameObject, Art(Make("Wagon2", -8, 0, train.transform), "wagon").gameObject };
        train.randRange = 2; train.interval = 5;
        GameObject thunder = Make("FrontThunder", 10, 5, d);
        Art(thunder, "lightning");
        Add<AudioSource>(thunder);
        Add<FrontThunder>(thunder);
        FlyManager flies = Add<FlyManager>(Make("FlyManager", 5, 3, d));
        // Fly1 to Fly3 are children of the FlyManager at local x 1, 2 and 3.
        flies.fly = Enumerable.Range(1, 3).Select(i => Art(Make("Fly" + i, i, 0, flies.transform), "fly").gameObject).ToArray();
        StarField stars = Add<StarField>(Make("StarField", 0, 0, d));
        stars.star = Fx("Star");
        stars.player = pl;
        // StarField follows the Player object, with low 3 and high 6.
        stars.low = 3; stars.high = 6;
        GameObject temple = Make("FarTemple", 90, 4, d);
        Art(temple, "temple");
        Add<DIsableFarObjects>(temple).distance = 40;
        GameObject smoke = Make("Smoke", 16, 2, d);
        Add<ParticleSystem>(smoke); Add<Renderer>(smoke);
        GameObject puff = Make("SmokePuff", 0, 1, smoke.transform);
        Add<ParticleSystem>(puff); Add<Renderer>(puff);
        // ParticleSortingLayer goes on the smoke parent, which also holds SmokePuff.
        Add<ParticleSortingLayer>(smoke);
        GameObject embers = Make("Embers", 30, 0.5f, d);
        Add<ParticleSystem>(embers); Add<Renderer>(embers);
        Add<SetParticleSortingLayer>(embers).sortingLayerName = "Foreground";
        GameObject water = Make("Water", 70, -0.5f, d);
        Art(water, "water", 1f, new Material("water"));
        // 3000 is the render queue Unity uses for transparent geometry.
        Add<SetRenderQueue>(water).renderQueue = 3000;
        GameObject rain = Make("Rain", 0, 6, d);
        Add<ParticleSystem>(rain);
        Add<RandomRain>(rain);
        GameObject survivor = Make("Survivor", -4, 1, d);
        Anim anim = Add<Anim>(survivor);
        // The walk child and the survivor itself both go to Anim.
        anim.walk = Make("SurvivorWalk", 0, 0, survivor.transform);
        anim.player = survivor;
        anim.skin = Textures("survivor skin", "survivor gun");
        anim.charMaterial = new Material("survivor"); anim.weapon = new Material("survivor gun");
        Art(survivor, "survivor", 1f, anim.charMaterial);
        GameObject fog = Make("Fog", 0, 2, d);
        Art(fog, "fog");
        Add<Fog>(fog);
        GameObject shadow = Make("PlayerShadow", 0, 0, d);
        Art(shadow, "shadow");
        // The shadow is offset 0.95 below and 0.1 behind whatever FollowPlayer tracks.
        Add<FollowPlayer>(shadow).offset = new Vector3(0, -0.95f, 0.1f);
        GameObject hills = Make("Mountains", 0, 4, d);
        Art(hills, "mountains");
        Add<ParalaxScrolling>(hills).speedRate = 0.2f;
        Roads roads = Add<Roads>(Make("Roads", 0, 0, d));
        // The two roads lie 20 apart and are parented to LevelObjects, not to Roads.
        roads.road1 = Art(Make("Road1", 0, -0.5f, d), "road").gameObject;
        roads.road2 = Art(Make("Road2", 20, -0.5f, d), "road").gameObject;
        roads.player = player;
        roads.mainCamera = cam.GetComponent<Camera>();

        // The HUD, on the camera (local positions in world units from the screen centre).
        Transform ui = Make("UI Root", 0, 0, cam.transform).transform;
        // The four controls share one parent, so life.inputElements reaches all of them as a
        // single object.
        Transform input = Make("InputElements", 0, 0, ui).transform;
        Ui("Joystick", -5f, -2.5f, input, "joystick");
        Ui("Fire", 5f, -2.5f, input, "fire");
        Ui("Jump", 3.8f, -2.8f, input, "jump");
        Ui("GrenadeButton", 5.5f, -1.3f, input, "grenade");
        PlayerLifeBar life = Add<PlayerLifeBar>(Ui("PlayerLifeBar", -5f, 3.2f, ui, "life frame", 260, 60).gameObject);
        life.sprite = Ui("LifeSprite", 0.3f, 0, life.transform, "life", 200, 50);
        life.sprite.gameObject.tag = "HealthBar";   // Remover hides it when the player falls out
        // The head icon uses sprite "1" at 60×60.
        life.headIcon = Ui("HeadIcon", -1.2f, 0, life.transform, "1", 60, 60);
        life.scoreLabel = Label("ScoreLabel", 0, -0.5f, life.transform, "0");
        life.zt = Label("KillCount", 1.5f, -0.5f, life.transform, "0/0");
        life.timer = Label("Timer", 4.5f, 0, life.transform, "");
        // Both panels start inactive (see Panel). Only the success panel offers the next level.
        life.failBar = Panel("FailPanel", ui, false);
        life.successBar = Panel("SuccessPanel", ui, true);
        life.inputElements = input.gameObject;
        WeaponBar bar = Add<WeaponBar>(Ui("WeaponBar", 3.5f, 3.2f, ui, "weapon frame", 300, 80).gameObject);
        bar.bulletBar = Ui("BulletBar", 0, -0.4f, bar.transform, "ammo", 200, 50);
        bar.weaponIcon = Ui("WeaponIcon", -1f, 0, bar.transform, "pistol");
        bar.bulletCount = Label("BulletCount", 1.2f, 0, bar.transform, "Inf");
        // Three rows of five slots each. Only Slot0 of the plain set starts active; the Act and
        // Dis sets start hidden.
        bar.weaponSlotIcon = Slots(bar.transform, "", true);
        bar.weaponSlotIconAct = Slots(bar.transform, "Act", false);
        bar.weaponSlotIconDis = Slots(bar.transform, "Dis", false);
        GrenadeHolder holder = Add<GrenadeHolder>(Make("GrenadeHolder", 3f, 2.5f, ui));
        // Five icons at x 0, 0.4, 0.8, 1.2 and 1.6, while the player starts with 3 grenades.
        holder.grenadeSprite = Enumerable.Range(0, 5).Select(i => Ui("GrenadeIcon" + i, i * 0.4f, 0, holder.transform, "grenade icon", 30, 30)).ToArray();
        Button<PauseButton>("PauseButton", 6f, 3.2f, ui);
        Button<SelectStages>("MenuButton", 6f, 2.2f, ui);   // leaves the level for the main menu
        if (scene == "City1") Add<Pauser>(Make("Pauser", 0, 0));   // P pauses; it sets the time scale every frame
        // UIHealth reads the Player component built above.
        Add<UIHealth>(Text("UIHealth", -5f, 2.5f, ui, "").gameObject).player = player;
        GUIText score = Text("Score", 0, 3.2f, ui, "Score: 0");
        Add<Score>(score.gameObject);
        // The shadow text sits exactly where the score is and gets a reference to the score's
        // object.
        Add<ScoreShadow>(Text("ScoreShadow", 0, 3.2f, ui, "").gameObject).guiCopy = score.gameObject;
    }

    static Rigidbody2D Debris(string name)
    {
        // A small solid effect that falls under gravity 1. The caller keeps only its body.
        GameObject go = Fx(name);
        Box(go, 0.2f, 0.2f);
        return Body(go);
    }

    // Inactive child bodies that an explosion throws about.
    static Rigidbody2D[] Parts(GameObject root, string name, int count, bool solid)
    {
        // For example, Parts(bodyParts, "BodyPart", 4, true) gives BodyPart0 to BodyPart3, all
        // drawn with the one sprite "bodypart" and placed at local (0, 0.5).
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject p = Make(name + i, 0, 0.5f, root.transform, null, false);
            Art(p, name.ToLower());
            // Without solid the part has no collider, so it falls through the ground.
            if (solid) Box(p, 0.3f, 0.3f);
            return Body(p);
        }).ToArray();
    }

    // A zombie prefab: body (tag Zombie, layer Enemy), feet (ChildCol), head (ZombieHead), health bar.
    static GameObject Zombie(string name, Boss.ZombieType type, float hp, int enemy, GameObject blood)
    {
        GameObject z = Prefab(name, "Zombie");
        z.layer = enemy;
        Body(z);
        ZombieBehave zb = Add<ZombieBehave>(z);
        // zb.hitbox is the box just added, so later code can reach the same collider.
        zb.hitbox = Box(z, 1, 1.6f);
        zb.hitbox.offset = new Vector2(0, -0.2f);   // below the head, its bottom on the ground
        zb.type = type;
        zb.hitValue = 1;
        Skin(zb, "zombie");
        // The body box, centred at -0.2 and 1.6 high, spans y -1.0 to 0.6. The feet trigger at -1
        // sits on its bottom edge.
        GameObject feet = Make("ChildCol", 0, -1f, z.transform);
        Box(feet, 0.8f, 0.2f, true);
        Add<ChildCol>(feet);
        // The head at 0.8 with height 0.4 spans 0.6 to 1.0, just on top of the body box, and
        // carries its own tag and the Enemy layer.
        GameObject head = Make("ZombieHead", 0, 0.8f, z.transform, "ZombieHead");
        head.layer = enemy;
        Box(head, 0.6f, 0.4f, true);
        // The head has its own hp of 2, apart from the body's Health.
        Add<ZombieHead>(head).hp = 2;
        Health h = Add<Health>(z);
        h.type = Health.BossOrZombie.Zombie;
        h.hp = hp;
        h.blood = blood;
        // The bar sits at y 1.4, above the head's top at 1.0.
        h.healthBar = Art(Make("ZombieHealthBar", 0, 1.4f, z.transform), "health bar");
        return z;
    }

    // The animated body of a zombie or the boss: a child named after it, drawn with its own skin.
    static void Skin(Boss b, string name)
    {
        // The material is named plain and the texture "<name> skin". For the boss, these are
        // "boss" and "boss skin".
        b.mat = new Material(name); b.tex = new Texture2D(name + " skin");
        // b.boss is the child that gets the animation and the art, so the parent holds only
        // physics and logic.
        b.boss = Make(name, 0, 0, b.transform);
        Add<Animation>(b.boss);
        Art(b.boss, name, 1f, b.mat);
    }

    static GameObject Pick(string name, float x, string tag, GameObject effect)
    {
        // Every pickup stands at y 1, and its sprite has the pickup's own name.
        GameObject go = Make(name, x, 1, null, tag);
        Art(go, name);
        Box(go, 1, 1, true);
        Add<PlayPickUpAnim>(go).pickupEffect = effect;
        return go;
    }

    static void WeaponPickup(string name, float x, GameObject effect, Player.WeaponType type, string texture)
    {
        // Weapon pickups all share the tag "Pickup". The texture string names the weapon's art,
        // for example "Shot Gun 2".
        GameObject go = Pick(name, x, "Pickup", effect);
        Pickup p = Add<Pickup>(go);
        p.pickupType = type;
        p.tex = new Texture2D(texture);
    }

    static void Drum(string name, float x, GameObject tnt, int enemy)
    {
        // At y 0.8 with a box 1.6 high, the drum spans 0 to 1.6 on top of the ground.
        GameObject go = Make(name, x, 0.8f, null, "Drum");
        go.layer = enemy;
        Art(go, "drum");
        Box(go, 1, 1.6f, true);
        Add<AudioSource>(go);
        Drum drum = Add<Drum>(go);
        drum.tnt = tnt;
        // A drum has health 2, against 1000 for the bomb.
        drum.health = 2;
    }

    // The fail or success panel: FailBar's labels and the buttons under it (inactive until shown).
    static GameObject Panel(string name, Transform ui, bool success)
    {
        // The panel is created inactive. Its sprite is "success" or "fail".
        GameObject p = Make(name, 0, 0, ui, null, false);
        Add<UISprite>(p).spriteName = success ? "success" : "fail";
        FailBar fb = Add<FailBar>(p);
        // The labels take the panel's name as a prefix, for example "FailPanelKills".
        fb.kill = Label(name + "Kills", -1f, 1f, p.transform, "");
        fb.time = Label(name + "Time", 0, 1f, p.transform, "");
        fb.coin = Label(name + "Coins", 1f, 1f, p.transform, "");
        // The success panel gets SelectNextLevel at x 2. Both panels get RestartLevel at 0 and
        // SelectStages at -2.
        if (success) Button<SelectNextLevel>("SelectNextLevel", 2f, -1f, p.transform);
        Button<RestartLevel>("RestartLevel", 0, -1f, p.transform);
        Button<SelectStages>("SelectStages", -2f, -1f, p.transform);
        return p;
    }

    static UISprite[] Slots(Transform bar, string kind, bool firstActive)
    {
        // Slots sit at x -1.2, -0.6, 0, 0.6 and 1.2. With kind "Act" they are named Slot0Act to
        // Slot4Act and use sprite "slotact".
        return Enumerable.Range(0, 5).Select(i => Ui("Slot" + i + kind, -1.2f + i * 0.6f, -0.9f, bar, "slot" + kind.ToLower(), 50, 50, firstActive && i == 0)).ToArray();
    }

    // ---- shop ----

    static void Shop()
    {
        MainCamera(0, 0);
        // The same store setup as the main menu: its own StoreManager with coin and gem labels.
        StoreManager store = Add<StoreManager>(Make("StoreManager", 0, 0));
        store.coin = Label("Coins", -5f, 3.2f, null, "0");
        store.gem = Label("Gems", -3.5f, 3.2f, null, "0");
        Add<OnLevelLoaded>(Make("OnLevelLoaded", 0, 0));
        // Icons 1.2 apart; a tap (mouse down and up over one) selects it through the Touch marker.
        Transform chars = Make("Characters", -5.5f, 2.2f).transform;
        // The lists keep creation order, so index 0 is the first icon that BigIcon shows.
        List<GameObject> charIcons = new List<GameObject>();
        for (int i = 0; i < 17; i++)
        {
            // Six per row: i = 7 gives column 1 and row 1, so (1.2, -1.2). The 17 icons fill rows
            // of 6, 6 and 5.
            GameObject icon = Icon("character " + (i + 1), "character " + (i + 1), (i % 6) * 1.2f, -(i / 6) * 1.2f, chars, false);
            Add<ShopSelectButton>(icon);
            charIcons.Add(icon);
        }
        Transform weapons = Make("Weapons", -5.5f, -1.6f).transform;
        List<GameObject> weaponIcons = new List<GameObject>();
        // Distinct drops repeated values, so a weapon shown under two keys gets one icon. Rows
        // hold 8.
        string[] ids = StateManager.weaponMap.Values.Distinct().ToArray();
        for (int i = 0; i < ids.Length; i++)
        {
            GameObject icon = Icon("weapon " + ids[i], ids[i], (i % 8) * 1.2f, -(i / 8) * 1.2f, weapons, true);
            Add<ShopSelectWeapon>(icon);
            weaponIcons.Add(icon);
        }
        // Indexing [0] needs at least one weapon in weaponMap, or this line throws.
        BigIcon("BigIconWeapon", "Weapon", 4.5f, -2f, weaponIcons[0], "300");
        BigIcon("BigIconChar", "Char", 4.5f, 1.5f, charIcons[0], "500");   // after the weapon one: it sets the first selection
        // The touch marker waits far off at (1000, 1000) as a kinematic trigger with no gravity.
        GameObject touch = Make("Touch", 1000, 1000, null, "Touch");
        Box(touch, 0.2f, 0.2f, true);
        Body(touch, 0, 1, true);
        Add<MyTouchObject>(touch);
        Button<BuyFullPack>("BuyFullPack", 2f, 3.2f);
        // HealthUpgrade1 to HealthUpgrade3 sit at x 3.8, 4.6 and 5.4, with value 1, 2 and 3.
        for (int i = 1; i <= 3; i++) Button<HealthUpgrade>("HealthUpgrade" + i, 3f + i * 0.8f, 3.2f).value = i;
        ShopBackButton back = Button<ShopBackButton>("ShopBackButton", -6f, -3.3f);
        // Empty arrays rather than null, so these buttons have nothing to enable or disable.
        back.enableList = new GameObject[0];
        back.disableList = new GameObject[0];
        Button<TouchScroll>("TouchScroll", 0, -3.3f);
        Button<MainMenuClicked>("MainMenuButton", -4.5f, -3.3f).enableList = new GameObject[0];
    }

    static GameObject Icon(string name, string id, float x, float y, Transform parent, bool isWeapon)
    {
        // The sprite is the id, and the 1×1 trigger box is what the touch marker meets.
        GameObject icon = Ui(name, x, y, parent, id, 100, 100).gameObject;
        Box(icon, 1, 1, true);
        Add<MyTouchButton>(icon).isWeapon = isWeapon;
        return icon;
    }

    // The big icon of the selection and its buy button; local positions in NGUI pixels (scale 0.01).
    static void BigIcon(string name, string kind, float x, float y, GameObject selected, string price)
    {
        // With no parent, x and y are world coordinates. The sprite is copied from the selected
        // icon's UISprite.
        GameObject go = Ui(name, x, y, null, selected.GetComponent<UISprite>().spriteName, 200, 200).gameObject;
        // At scale 0.01, the buy button at local (150, -100) lands 1.5 right and 1 down from the
        // icon.
        go.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        BigIcon b = Add<BigIcon>(go);
        b.selected = selected;
        // The outline has no parent, so it sits at world (0, 0).
        b.outline = Ui("Outline" + kind, 0, 0, null, "outline");
        b.buy = Ui("Buy" + kind, 150, -100, go.transform, "buy").gameObject;
        Add<BuyButton>(b.buy);
        b.buyLabel = Label("Price" + kind, 150, -150, go.transform, price).gameObject;
        b.coinIcon = Ui("CoinIcon" + kind, 100, -150, go.transform, "coin", 40, 40).gameObject;
        b.slideUpgrade = Ui("Upgrade" + kind, 150, 0, go.transform, "upgrade").gameObject;
        b.sold = Ui("Sold" + kind, 0, 0, go.transform, "sold").gameObject;
    }
}
