/*
 * Builds every scene of the game out of plain GameObjects carrying the game's scripts. Register
 * maps build indices 1 to 6 to builder methods, with 4 and 5 both using Game. Small helpers create
 * named objects, hide them, disable behaviours and add text, images, buttons and sounds. Prefab
 * builders configure enemies and pickups and hand them to Host.Prefab. Game lays out the HUD and
 * its panels and the player with four guns. It then fills LevelHandler with a ScoreScript, a
 * ScriptEnabler and one disabled script per level, each given spawn spots and a start object
 * placed by StartOf. Objective supplies the mission texts to both level selection and
 * LevelHandler.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The game's scenes, one builder a build index: each makes the objects a scene of the game holds,
/// with the project's own scripts on them and every field they read set as the scene would set it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index order is shared: Game pairs index i with its damage and fire interval and starts with
    /// gun 0 active, while the menu shop shows gun 1.
    /// </summary>
    static readonly string[] GunNames = { "Gun04Start", "MP5_Anim", "AK47_Anim", "M24_Anim" };

    // Spawn points around a level's start (x, z), all 15–40 units from it, in front of the player.
    static readonly Vector3[] SpawnOffsets =
    {
        new Vector3(0, 0, 25), new Vector3(-10, 0, 20), new Vector3(10, 0, 20),
        new Vector3(-15, 0, 30), new Vector3(15, 0, 30), new Vector3(0, 0, 35),
        new Vector3(-20, 0, 15), new Vector3(20, 0, 15), new Vector3(0, 0, 18),
    };

    /// <summary>
    /// Index 0 gets no builder, and scenes 4 and 5 are built by the same Game method.
    /// </summary>
    public static void Register()
    {
        Host.Scenes[1] = Menu;
        Host.Scenes[2] = LevelSelectionChapter1;
        Host.Scenes[3] = LevelSelectionChapter2;
        Host.Scenes[4] = Game;
        Host.Scenes[5] = Game;
        Host.Scenes[6] = Loading;
    }

    /// <summary>The objective of every level; index 0 is unused.</summary>
    public static string Objective(int level)
    {
        // Levels without their own case fall to the default, so 2 gives "Level 2: kill every
        // zombie" and 13 gives "Level 13: kill every zombie".
        switch (level)
        {
            case 0: return "";
            case 1: return "Level 1: find the gun, then kill every zombie";
            case 3: return "Level 3: hold out against the zombie waves";
            case 5: return "Level 5: kill every zombie; shoot the cylinder when they crowd near it";
            case 6: return "Level 6: kill the zombies and the soldier";
            case 7: return "Level 7: kill every enemy";
            case 8: return "Level 8: survive the last wave";
            case 9: return "Level 9: kill the zombies and power on the generator";
            case 10: return "Level 10: survive the horde";
            case 12: return "Level 12: kill every enemy; the cylinder will help";
            case 14: return "Level 14: reach the cylinder and kill every zombie";
            case 15: return "Level 15: survive as long as they keep coming";
            case 16: return "Level 16: survive the swarm";
            default: return "Level " + level + ": kill every zombie";
        }
    }

    /// <summary>Where level's player starts: levels 1 and 11 where the Player stands, the others at their newLocation.</summary>
    public static Vector3 StartOf(int level)
    {
        // Levels 1 and 11 start at the origin; each other level sits 100 units further along x, so
        // level 2 starts at (100, 0, 0) and level 5 at (400, 0, 0).
        return level == 1 || level == 11 ? Vector3.zero : new Vector3(100 * (level - 1), 0, 0);
    }

    // ---------------------------------------------------------------- helpers

    static GameObject Make(string name, GameObject parent, Vector3 localPos)
    {
        // With a parent, the position is local to it; the parent is set first so the offset is
        // relative to the parent. Without a parent, the position is in world space.
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.transform.localPosition = localPos;
        }
        else
        {
            go.transform.position = localPos;
        }
        return go;
    }

    static GameObject Make(string name, GameObject parent)
    {
        return Make(name, parent, Vector3.zero);
    }

    /// <summary>
    /// Returns the same object so calls can chain. GameObject.Find cannot reach a hidden object or
    /// its children until it is shown again.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The component stays attached but disabled until other code sets enabled.
    /// </summary>
    static T Off<T>(T behaviour) where T : Behaviour
    {
        behaviour.enabled = false;
        return behaviour;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, string sprite)
    {
        var image = Make(name, parent).AddComponent<Image>();
        // The sprite only records the given name; Screen never prints it.
        image.sprite = new Sprite(sprite);
        return image;
    }

    /// <summary>A button: an image whose listener lives on the scene's handler (click HANDLER METHOD).</summary>
    static GameObject Button(string name, GameObject parent)
    {
        // The image's sprite takes the button's own name, and no click component is added.
        return Picture(name, parent, name).gameObject;
    }

    /// <summary>
    /// A null clip leaves the source without a clip.
    /// </summary>
    static AudioSource Sound(GameObject go, string clip, bool playOnAwake)
    {
        var source = go.AddComponent<AudioSource>();
        if (clip != null)
        {
            source.clip = new AudioClip(clip);
        }
        source.playOnAwake = playOnAwake;
        return source;
    }

    static SoundPlayerScript AddSoundPlayer(GameObject go)
    {
        // The plain AudioSource goes on first, then the script and its five named clips.
        Sound(go, null, false);
        var player = go.AddComponent<SoundPlayerScript>();
        player.buttonClickSound = new AudioClip("button click");
        player.playerHitSound = new AudioClip("player hit");
        player.enemyDeathSound = new AudioClip("enemy death");
        player.slanderExplosionSound = new AudioClip("slander explosion");
        player.mediKitHitSound = new AudioClip("medikit hit");
        return player;
    }

    // ---------------------------------------------------------------- scene 1: menu

    static void Menu()
    {
        // The MainCamera tag is what lets Camera.main find this camera.
        var camera = Make("MenuCamera", null, new Vector3(0, 1.5f, 0));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        var music = Make("Music", null);
        Sound(music, "music", true);

        var canvas = Make("Canvas", null);
        AddSoundPlayer(canvas);
        // The menu handler receives references to every panel, button and sprite created below, so
        // these can be reached by field and not only by name.
        var handler = canvas.AddComponent<CanvasHandlerr>();
        handler.myAudioSource = music;
        handler.AppleAppId = "000000000";
        handler.MenuTitle = Label("MenuTitle", canvas, "Zombie Shooter").gameObject;
        handler.sPillerSprite = Picture("sPillerSprite", canvas, "pillar").gameObject;
        handler.MenumaleSprite = Picture("MenumaleSprite", canvas, "survivor").gameObject;

        var mainPanel = Make("MainMenuPanel", canvas);
        // Slides the main panel along a linear curve from (-8, 0, 0) to the origin.
        var slide = mainPanel.AddComponent<panelAnimationScript>();
        slide.MoveCurve = AnimationCurve.Linear(0, 0, 1, 1);
        slide.StartPosition = new Vector3(-8, 0, 0);
        slide.EndPosition = Vector3.zero;
        handler.MainMenuPanel = mainPanel;
        handler.SoundOnBtn = Button("SoundOnBtn", mainPanel);
        // Each on/off pair starts with the on button shown and the off button hidden.
        handler.SoundOffBtn = Hidden(Button("SoundOffBtn", mainPanel));
        handler.MusicOnBtn = Button("MusicOnBtn", mainPanel);
        handler.MusicOffBtn = Hidden(Button("MusicOffBtn", mainPanel));
        Button("MoreBtn", mainPanel);
        Button("RateBtn", mainPanel);
        Button("ExitBtn", mainPanel);

        var modes = Make("ModesPanel", canvas);
        handler.ModesPanel = modes;
        handler.storyBtn = Button("storyBtn", modes);
        handler.survivalBtn = Button("survivalBtn", modes);
        handler.survivalModeLock = Picture("survivalModeLock", handler.survivalBtn, "lock").gameObject;
        // The unlock hint starts hidden and sits under the modes panel beside the survival lock.
        handler.infectedToClear = Hidden(Label("infectedToClear", modes, "Clear 10 story levels to unlock survival").gameObject);

        var story = Hidden(Make("StoryModePanel", canvas));
        handler.StoryModePanel = story;
        Label("storyText", story, "The city has fallen. Find a gun and fight your way out.");
        Button("StoryModeButton", story);

        var exit = Hidden(Make("ExitDialogPanel", canvas));
        handler.ExitDialogPanel = exit;
        Label("exitText", exit, "Do you really want to quit?");
        Button("YesBtn", exit);
        Button("NoBtn", exit);

        handler.comingSoonPanel = Hidden(Label("comingSoonPanel", canvas, "More guns coming soon").gameObject);

        // The weapons panel and its buttons are not given to the handler; they exist only as named
        // objects.
        var weapons = Make("WeaponsPanel", canvas);
        Label("warningText", weapons, "");
        Button("SelectGunBtn", weapons);
        Button("MoreGunsBtn", weapons);
        Button("BackWeaponsBtn", weapons);

        // The shop's guns: the second one is the gun on show.
        var shop = Make("GunShop", null, new Vector3(0, 1.2f, 3));
        // The array is sized by GunNames, so it always holds one shop gun per name.
        handler.myGuns = new GameObject[GunNames.Length];
        for (int i = 0; i < GunNames.Length; i++)
        {
            handler.myGuns[i] = Make(GunNames[i], shop);
            handler.myGuns[i].SetActive(i == 1);
        }

        // Scenery: zombies walking up to the camera, a generator keeping three of them coming,
        // a survivor walking his rounds, an animated sprite sheet.
        MenuZombie("menuZombie1", new Vector3(-3, 0, 18));
        MenuZombie("menuZombie2", new Vector3(3, 0, 22));
        // The template zombie is built at the origin and handed to Host.Prefab; the generator
        // receives that prefab.
        var menuZombiePrefab = Host.Prefab(MenuZombie("menu zombie", Vector3.zero));
        var generator = Make("ZombieGenerator", null, new Vector3(0, 0, 24)).AddComponent<ZombieGenerator>();
        generator.walkRadius = 6;
        generator.zombie = menuZombiePrefab;

        // Waypoint names and positions pair by index, so the first name is placed at (-8, 0, 12).
        var wayPoints = new[] { "googleAnalyticss", "p2", "p3", "p4", "p5" };
        var wayPositions = new[]
        {
            new Vector3(-8, 0, 12), new Vector3(-4, 0, 16), new Vector3(4, 0, 16),
            new Vector3(8, 0, 12), new Vector3(0, 0, 8),
        };
        for (int i = 0; i < wayPoints.Length; i++)
        {
            Make(wayPoints[i], null, wayPositions[i]);
        }
        var walker = Make("walker", null, new Vector3(0, 0, 5));
        walker.AddComponent<Animation>();
        // The walker gets an Animation and a PathFinder moving at speed 2.
        walker.AddComponent<PathFinder>().moveSpeed = 2;

        var fire = Make("fireSprite", null, new Vector3(4, 1, 8));
        fire.AddComponent<Renderer>();
        // Four columns by four rows gives 16 cells, played at 10 frames a second.
        var sheet = fire.AddComponent<AnimatedTextureExtendedUV>();
        sheet.colCount = 4;
        sheet.rowCount = 4;
        sheet.totalCells = 16;
        sheet.fps = 10;
    }

    static GameObject MenuZombie(string name, Vector3 position)
    {
        var zombie = Make(name, null, position);
        // The Enemy tag makes menu zombies count in Screen's "enemies left".
        zombie.tag = "Enemy";
        zombie.AddComponent<Animation>();
        zombie.AddComponent<MenuZombieAI>().moveSpeed = 1;
        return zombie;
    }

    // ---------------------------------------------------------------- scenes 2, 3: level selection

    static void LevelSelectionChapter1()
    {
        // first and last are zero-based: 0–9 covers levels 1 to 10.
        LevelSelection(0, 9);
    }

    static void LevelSelectionChapter2()
    {
        // 10–16 covers levels 11 to 17, seven entries.
        LevelSelection(10, 16);
    }

    static void LevelSelection(int first, int last)
    {
        var camera = Make("Main Camera", null);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        var canvas = Make("Canvas", null);
        AddSoundPlayer(canvas);
        var handler = canvas.AddComponent<LevelSelectionHandler>();
        handler.minimumRightVal = first;
        handler.maximumRightVal = last;
        handler.initalAddVal = 0;
        handler.initalClearedLevels = 0;
        // Chapter 1 holds 9 - 0 + 1 = 10 entries; chapter 2 holds 16 - 10 + 1 = 7.
        int count = last - first + 1;
        handler.allMissionStatments = new string[count];
        handler.allLevelImages = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Entry i belongs to level first + i + 1, so chapter 2's entry 0 gets Objective(11)
            // and the sprite "level11".
            handler.allMissionStatments[i] = Objective(first + i + 1);
            handler.allLevelImages[i] = new Sprite("level" + (first + i + 1));
        }
        handler.missionStatmentText = Label("missionStatmentText", canvas, "");
        // Shows the first level of the chapter: "1" or "11".
        handler.ChapterNumberText = Label("ChapterNumberText", canvas, (first + 1).ToString());
        handler.levelImageContainerButton = Make("levelImage", canvas).AddComponent<Image>();
        // The picture starts on the chapter's first level, which matches the left arrow starting
        // hidden.
        handler.levelImageContainerButton.sprite = handler.allLevelImages[0];
        handler.rightArrowButton = Button("rightArrowButton", canvas);
        handler.leftArrowButton = Hidden(Button("leftArrowButton", canvas));
        handler.lockSprite = Hidden(Picture("lockSprite", canvas, "lock").gameObject);
        handler.WarningDialog = Hidden(Label("WarningDialog", canvas, "Clear the levels before this one to unlock it").gameObject);
        // Play and Back are bare buttons, reachable only by name.
        Button("PlayButton", canvas);
        Button("BackButton", canvas);
    }

    // ---------------------------------------------------------------- scene 6: loading

    static void Loading()
    {
        var canvas = Make("Canvas", null);
        Label("loadingText", canvas, "Loading...");
        // Loading holds only a text label and the LoadingSceneScript object.
        Make("LoadingScene", null).AddComponent<LoadingSceneScript>();
    }

    // ---------------------------------------------------------------- prefabs

    static GameObject BloodPrefab()
    {
        // The splash sound plays on awake, and DestoryThisGO sits alongside it on each copy.
        var blood = Make("blood", null);
        Sound(blood, "blood splash", true);
        blood.AddComponent<DestoryThisGO>();
        return Host.Prefab(blood);
    }

    static void AddHead(GameObject body)
    {
        // The head is its own collider tagged Head, 1.6 above the body's origin with radius 0.3,
        // separate from the body's 0.6 sphere.
        var head = Make("Head", body, new Vector3(0, 1.6f, 0));
        head.tag = "Head";
        head.AddComponent<SphereCollider>().radius = 0.3f;
    }

    /// <summary>A zombie driven by legacy Animation (the zombie and the zombie dog).</summary>
    static GameObject LegacyZombie(string name, GameObject blood, int hp, float walkSpeed, float runSpeed)
    {
        // Zombie and dog share this build; only name, hp and the two speeds differ, as with hp
        // 100, walk 1, run 3 for the zombie and hp 60, walk 2, run 5 for the dog.
        var zombie = Make(name, null);
        zombie.tag = "Enemy";
        zombie.AddComponent<Animation>();
        zombie.AddComponent<NavMeshAgent>().speed = walkSpeed;
        zombie.AddComponent<SphereCollider>().radius = 0.6f;
        zombie.AddComponent<PlayerCheckerr>().alerAnimationName = "alert";
        // The AI starts disabled.
        var ai = Off(zombie.AddComponent<ZombieAIWithoutMecanimController>());
        ai.walkAnimationName = "walk";
        ai.runAnimationName = "run";
        ai.attackAnimationName = "attack";
        ai.startingAnimationSpeed = 1;
        ai.agentSpeed = walkSpeed;
        ai.agentRunSpeed = runSpeed;
        ai.miniMumattackDistance = 1.5f;
        var status = zombie.AddComponent<status_withOutMecanim>();
        status.hp = hp;
        // Death and hit each have two animation names.
        status.deathAnimationName = new[] { "death1", "death2" };
        status.getHitAnimationName = new[] { "hit1", "hit2" };
        status.type = status_withOutMecanim.Navmeshh.Attach;
        zombie.AddComponent<hitBodyWithoutMecanim>().hitClip = new AudioClip("flesh hit");
        zombie.AddComponent<GenerateBlood>().blood = blood;
        AddHead(zombie);
        return Host.Prefab(zombie);
    }

    static GameObject MecanimZombie(GameObject blood)
    {
        var zombie = Make("mecanim zombie", null);
        zombie.tag = "Enemy";
        zombie.AddComponent<Animator>();
        // The mecanim zombie uses Animator with Status and HitBody, where the legacy zombies use
        // status_withOutMecanim and hitBodyWithoutMecanim. It gets hp 100 and an empty deadbody
        // array.
        zombie.AddComponent<NavMeshAgent>().speed = 1;
        zombie.AddComponent<SphereCollider>().radius = 0.6f;
        zombie.AddComponent<ZombieAI>().agentSpeed = 1;
        var status = zombie.AddComponent<Status>();
        status.hp = 100;
        status.deadbody = new GameObject[0];
        status.type = Status.Navmeshh.Attach;
        zombie.AddComponent<HitBody>().hitClip = new AudioClip("flesh hit");
        zombie.AddComponent<GenerateBlood>().blood = blood;
        AddHead(zombie);
        return Host.Prefab(zombie);
    }

    static GameObject Soldier()
    {
        // The bullet gets a Rigidbody and a trigger sphere of radius 0.1, then becomes a prefab
        // that EnemyFire receives.
        var bullet = Make("bullet", null);
        bullet.AddComponent<Rigidbody>();
        var bulletCollider = bullet.AddComponent<SphereCollider>();
        bulletCollider.radius = 0.1f;
        bulletCollider.isTrigger = true;
        var bulletPrefab = Host.Prefab(bullet);

        // The soldier carries both an Animation and an Animator.
        var soldier = Make("soldier", null);
        soldier.tag = "Enemy";
        soldier.AddComponent<Animation>();
        soldier.AddComponent<Animator>();
        soldier.AddComponent<NavMeshAgent>().speed = 2;
        soldier.AddComponent<SphereCollider>().radius = 0.6f;
        var status = soldier.AddComponent<Status>();
        status.hp = 100;
        status.deadbody = new GameObject[0];
        status.type = Status.Navmeshh.Attach;
        soldier.AddComponent<HitBody>().hitClip = new AudioClip("flesh hit");
        // The fire point sits 1.4 up and 0.7 ahead of the soldier's origin.
        var firePoint = Make("firePoint", soldier, new Vector3(0, 1.4f, 0.7f));
        // The soldier's firing script starts disabled.
        var fire = Off(firePoint.AddComponent<EnemyFire>());
        fire.bullet = bulletPrefab;
        fire.speed = 500;
        soldier.AddComponent<EnemyAttack>().firePoint = firePoint;
        AddHead(soldier);
        return Host.Prefab(soldier);
    }

    /// <summary>A shootable pickup: the slander cylinder (explodes) or the med kit (heals).</summary>
    static GameObject Shootable(string name, float radius, string hitClip)
    {
        // Cylinder and med kit are both tagged MediKit, so Aim with no tag treats them as targets
        // alongside enemies. The method returns a live object rather than a prefab so callers can
        // add components first.
        var item = Make(name, null);
        item.tag = "MediKit";
        item.AddComponent<SphereCollider>().radius = radius;
        item.AddComponent<Status_MedicalKit>().hp = 50;
        item.AddComponent<HitBody_MedicalKit>().hitClip = new AudioClip(hitClip);
        return item;
    }

    // ---------------------------------------------------------------- scenes 4, 5: the game

    static void Game()
    {
        var blood = BloodPrefab();
        var zombie = LegacyZombie("zombie", blood, 100, 1, 3);
        var dog = LegacyZombie("zombie dog", blood, 60, 2, 5);
        var mecanim = MecanimZombie(blood);
        var soldier = Soldier();
        var slander = Host.Prefab(Shootable("Slander", 0.8f, "metal hit"));
        // The med kit gets RotateThisGO before Host.Prefab is called, which is why Shootable
        // leaves the prefab step to its caller.
        var medKit = Shootable("med_kit", 0.5f, "metal hit");
        medKit.AddComponent<RotateThisGO>();
        medKit = Host.Prefab(medKit);
        // The med-kit prefab is also registered under the key "med_kit" in Host.ResourceFiles.
        Host.ResourceFiles["med_kit"] = medKit;

        // ---- the HUD and its panels
        var canvas = Make("Canvas", null);
        var hud = Make("HudPanel", canvas);
        var fireButton = Button("btnFire", hud);
        fireButton.AddComponent<ButtonClicks>();
        // The switch button is not made with Button, so its sprite is the first gun's name rather
        // than its own.
        var switchButton = Make("btnSwitchGun", hud);
        switchButton.AddComponent<ButtonClicks>();
        switchButton.AddComponent<Image>().sprite = new Sprite(GunNames[0]);
        var jumpButton = Button("btnJump", hud);
        Button("btnPause", hud);
        // The "joy" command finds and moves this Joystick.
        var joystick = Make("Joystick", hud).AddComponent<Joystick>();
        var score = Label("scoreText", hud, "0");
        var healthBar = Make("healthBar", hud).AddComponent<Image>();
        // At 1, Screen prints no fill for the bar; it shows up once the bar drops below 1.
        healthBar.fillAmount = 1;
        var messageBox = Make("MessageBox", hud);
        var objective = Label("objectiveLabel", messageBox, "");
        // The crosshair starts hidden; the camera's ColliderDetection receives it below.
        var crossHair = Hidden(Make("crossHair", hud)).AddComponent<Image>();
        crossHair.color = Color.white;
        crossHair.gameObject.AddComponent<Animation>();
        var headShot = Hidden(Make("HeadShotText", hud)).AddComponent<Text>();
        headShot.gameObject.AddComponent<FadoutTexttScript>();
        var gunPickerBtn = Hidden(Button("gunPickerBtn", hud));
        Hidden(Label("warningText", hud, "").gameObject);

        var bloodImage = Hidden(Make("bloodImage", canvas));
        bloodImage.AddComponent<Image>().color = new Color(1, 0, 0, 1);
        bloodImage.AddComponent<FadoutScript>().myTexture = bloodImage;
        var openingText = Hidden(Label("openingGameText", canvas, "Where am I? I need a gun...").gameObject);

        var pause = Hidden(Make("PausePanel", canvas));
        Label("pauseText", pause, "Paused");
        Button("ResumeButton", pause);
        // HomeButton and ReplayButton occur under several panels. Each is a separate object, found
        // by name only while its own panel is shown.
        Button("HomeButton", pause);
        Button("ReplayButton", pause);
        var complete = Hidden(Make("MissionCompletePanel", canvas));
        Label("completeText", complete, "Mission complete");
        Button("NextChapterButton", complete);
        Button("HomeButton", complete);
        var failed = Hidden(Make("FailedPanel", canvas));
        Label("failedText", failed, "Mission failed");
        Button("ReplayButton", failed);
        Button("HomeButton", failed);
        var revive = Hidden(Make("RevivePanel", canvas));
        Label("reviveText", revive, "Revive for 25 points?");
        Button("ReviveButton", revive);
        Button("CrossButton", revive);
        // The three alert panels start hidden, each with its own text and an OkButton.
        var medikitAlert = Alert(canvas, "AlertDialogPanel", "A med kit dropped: shoot it to heal");
        var cylinderAlert = Alert(canvas, "AlerDialogCylinderr", "Shoot the cylinder to blow up the zombies near it");
        var mp5Alert = Alert(canvas, "AlertDialogMp5", "An MP5 lies here: you can buy it in the shop");
        var helpMe = Hidden(Make("helpMeSoundEnabler", canvas));
        // The hidden object carries a source set to play on awake.
        Sound(helpMe, "help me", true);

        // ---- the player, its camera and guns
        var player = Make("Player", null, StartOf(1));
        player.tag = "Player";
        // The Player gets a CharacterController of radius 0.5.
        player.AddComponent<CharacterController>().radius = 0.5f;
        player.AddComponent<Animation>();
        player.AddComponent<FPSController>();
        player.AddComponent<FPSInputController>();
        var hands = player.AddComponent<GunHanddle>();
        player.AddComponent<PlayerHealth>().healthBar = healthBar;
        // moveCamera reads the HUD joystick, with movement speed 5 and rotation speed 90.
        var mover = player.AddComponent<moveCamera>();
        mover.joy = joystick;
        mover.movementSpeed = 5;
        mover.rotationSpeed = 90;

        // The FPS camera is a child at zero offset tagged MainCamera, so Camera.main in Aim
        // returns it here.
        var fps = Make("FPSCamera", player, new Vector3(0, 0, 0));
        fps.tag = "MainCamera";
        fps.AddComponent<Camera>();
        Off(fps.AddComponent<ColliderDetection>()).whiteCrossHair = crossHair;
        Off(fps.AddComponent<CameraShakee>());
        // The gun view starts hidden, offset right, down and forward from the camera, and holds
        // all four guns.
        var gunView = Hidden(Make("gunView", fps, new Vector3(0.3f, -0.3f, 0.5f)));
        var guns = new GameObject[GunNames.Length];
        var gunImages = new Sprite[GunNames.Length];
        // Values pair with GunNames by index: gun 3, M24_Anim, deals 100 with a 1.2 interval; gun
        // 1, MP5_Anim, deals 34 every 0.1.
        var damage = new[] { 50, 34, 40, 100 };
        var interval = new[] { 0.3f, 0.1f, 0.12f, 1.2f };
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i] = Make(GunNames[i], gunView);
            guns[i].tag = "myGuns";
            guns[i].AddComponent<Gun>().fireInterval = interval[i];
            var bullet = guns[i].AddComponent<AS_Bullet>();
            bullet.Damage = damage[i];
            bullet.HitForce = 10;
            // Only the first gun starts active.
            guns[i].SetActive(i == 0);
            gunImages[i] = new Sprite(GunNames[i]);
        }
        hands.Guns = guns;

        var jump = jumpButton.AddComponent<JumpScript>();
        jump.pl = player;
        jumpButton.AddComponent<PointerDownTracker>();

        // ---- the gun on the ground, a few steps in front of the start
        var groundGun = Make("GunOnGround", null, new Vector3(0, 0, 4));
        // The trigger sphere of radius 1.5 around the gun, 4 units ahead of the start, is its
        // pick-up zone.
        var pickZone = groundGun.AddComponent<SphereCollider>();
        pickZone.radius = 1.5f;
        pickZone.isTrigger = true;
        groundGun.AddComponent<RotateThisGO>();
        var detector = groundGun.AddComponent<PlayerDetectorScript>();
        detector.btnGunPick = gunPickerBtn;
        detector.indicator = Make("gunIndicator", groundGun, new Vector3(0, 2, 0));

        var eye = Make("EnemyEye", null, new Vector3(0, 1, 10));
        // Rotated 180° about y, the eye at z = 10 faces back toward the player's start.
        eye.transform.rotation = Quaternion.Euler(0, 180, 0);
        eye.AddComponent<EnemySight>().player = player;

        // ---- LevelHandler: the scene's handler, its score, its script enabler and every level
        var lh = Make("LevelHandler", null);
        AddSoundPlayer(lh);
        // ScoreScript comes before LevelHandler, so that the revive panel's cross
        // (CrossButtonMethod, on both) reaches ScoreScript's.
        var scoring = Off(lh.AddComponent<ScoreScript>());
        var handler = lh.AddComponent<LevelHandler>();
        handler.player = player;
        handler.fpsMain = fps;
        handler.gunView = gunView;
        handler.myAllWeapons = guns;
        handler.myAllWeaponsImage = gunImages;
        handler.gunSwitchButton = switchButton;
        handler.pickingGun = groundGun;
        handler.gunPickerBtn = gunPickerBtn;
        handler.HeadShotText = headShot;
        handler.openingGameText = openingText;
        handler.HudPanel = hud;
        handler.PausePanel = pause;
        handler.MissionCompletePanel = complete;
        handler.FailedPanel = failed;
        handler.RevivePanel = revive;
        handler.bloodImage = bloodImage;
        handler.AlertDialogPanel = medikitAlert;
        handler.AlerDialogCylinderr = cylinderAlert;
        handler.AlertDialogMp5 = mp5Alert;
        handler.myScoreLabel = score;
        handler.MessageBox = messageBox;
        handler.objectiveLabel = objective;
        handler.helpMeSoundEnabler = helpMe;
        // The 31 entries are indexed by level number, entry 0 being "", so entry 5 holds level 5's
        // objective.
        handler.allMissionStatments = new string[31];
        for (int i = 0; i < 31; i++)
        {
            handler.allMissionStatments[i] = Objective(i);
        }

        var enabler = Off(lh.AddComponent<ScriptEnabler>());
        // Entry i - 1 names level i's script: level 9 maps to EnemyWaveSpawner, and 1, 10 and 11
        // to lvl1, lvl10 and lvl11. All others read "Level" + i. These match the component types
        // added below.
        enabler.classesName = new string[30];
        for (int i = 1; i <= 30; i++)
        {
            enabler.classesName[i - 1] = i == 1 ? "lvl1" : i == 9 ? "EnemyWaveSpawner" : i == 10 ? "lvl10" : i == 11 ? "lvl11" : "Level" + i;
        }

        // The same two arrays are assigned to several levels.
        var zombies = new[] { zombie, zombie };
        var mixed = new[] { zombie, zombie, mecanim };

        // Levels 1 and 11 get no myPlayer or newLocation, matching StartOf's rule that they start
        // where the Player stands.
        var l1 = Off(lh.AddComponent<lvl1>());
        // Spots(1, 4) makes "L1 spawn0" to "L1 spawn3" around the origin.
        l1.allPositions = Spots(1, 4);
        l1.myEnemy = new[] { zombie, mecanim };

        var l2 = Off(lh.AddComponent<Level2>());
        l2.myPlayer = player;
        // NewLocation(2) is "L2 start" at (100, 0, 0).
        l2.newLocation = NewLocation(2);
        l2.allPositions = Spots(2, 5);
        l2.myEnemy = zombie;
        l2.myEnemy22 = dog;

        var l3 = Off(lh.AddComponent<Level3>());
        l3.myPlayer = player;
        l3.newLocation = NewLocation(3);
        l3.allPositions = Spots(3, 5);
        l3.myEnemy = zombies;

        var l4 = Off(lh.AddComponent<Level4>());
        l4.myPlayer = player;
        l4.newLocation = NewLocation(4);
        l4.allPositions = Spots(4, 4);
        l4.myEnemy = mixed;

        var l5 = Off(lh.AddComponent<Level5>());
        l5.myPlayer = player;
        l5.newLocation = NewLocation(5);
        l5.allPositions = Spots(5, 9);
        l5.myEnemy = zombies;
        l5.zombieDogs = new[] { dog, dog };
        l5.slander = slander;
        // For level 5 this is (400, 0, 0) + (-5, 0, 12) = (395, 0, 12); the indicator is 3 units
        // above the same point.
        l5.salnderPos = SlanderPos(5);
        l5.indicator = Hidden(Make("indicator", null, StartOf(5) + new Vector3(-5, 3, 12)));
        l5.alertDialogCylinder = cylinderAlert;
        l5.alertDialogMp5Gun = mp5Alert;
        // The hidden MP5 sits 8 units right and 12 ahead of level 5's start, with its arrow 2
        // units above it.
        l5.mp5Gun = Hidden(Make("mp5Gun", null, StartOf(5) + new Vector3(8, 0.5f, 12)));
        l5.mp5Gun.AddComponent<RotateThisGO>();
        l5.alertArrow = Hidden(Make("alertArrow", null, StartOf(5) + new Vector3(8, 2.5f, 12)));

        var l6 = Off(lh.AddComponent<Level6>());
        l6.myPlayer = player;
        l6.newLocation = NewLocation(6);
        l6.allPositions = Spots(6, 5);
        l6.myEnemy = new[] { zombie, zombie, mecanim, zombie, soldier };

        var l7 = Off(lh.AddComponent<Level7>());
        l7.myPlayer = player;
        l7.newLocation = NewLocation(7);
        l7.allPositions = Spots(7, 5);
        l7.myEnemy = new[] { zombie, mecanim, zombie, soldier, zombie };

        var l8 = Off(lh.AddComponent<Level8>());
        l8.myPlayer = player;
        l8.newLocation = NewLocation(8);
        l8.allPositions = Spots(8, 8);
        l8.myEnemy = new[] { zombie, zombie, mecanim, zombie };

        // Level 9's generator stands at (800, 0, 0) + (6, 0, 4) = (806, 0, 4), and arrow9 is 3
        // units above it.
        var generator = Make("Generator", null, StartOf(9) + new Vector3(6, 0, 4));
        generator.AddComponent<SphereCollider>().radius = 1;
        generator.AddComponent<GeneratorScript>();
        scoring.Generator = generator;
        var l9 = Off(lh.AddComponent<EnemyWaveSpawner>());
        l9.myPlayer = player;
        l9.newLocation = NewLocation(9);
        l9.allPositions = Spots(9, 7);
        l9.myEnemy = mixed;
        l9.arrow9 = Hidden(Make("arrow9", null, StartOf(9) + new Vector3(6, 3, 4)));
        // The level 9 spawner reuses the HUD message box and objective label that LevelHandler
        // also holds.
        l9.messageBox = messageBox;
        l9.texttt = objective;

        var l10 = Off(lh.AddComponent<lvl10>());
        l10.myPlayer = player;
        l10.newLocation = NewLocation(10);
        l10.allPositions = Spots(10, 6);
        l10.myEnemy = mixed;
        l10.zombieDogs = new[] { dog, dog };

        var l11 = Off(lh.AddComponent<lvl11>());
        l11.allPositions = Spots(11, 5);
        l11.myEnemy = zombies;

        var l12 = Off(lh.AddComponent<Level12>());
        l12.myPlayer = player;
        l12.newLocation = NewLocation(12);
        l12.allPositions = Spots(12, 6);
        l12.myEnemy = zombie;
        l12.myEnemy2 = mecanim;
        l12.myEnemy3 = soldier;
        // Level 12 receives the cylinder prefab but no position object.
        l12.slander = slander;

        var l13 = Off(lh.AddComponent<Level13>());
        l13.myPlayer = player;
        l13.newLocation = NewLocation(13);
        l13.allPositions = Spots(13, 5);
        l13.myEnemy = zombies;
        l13.slander = slander;
        l13.slanderPosition = SlanderPos(13);

        var l14 = Off(lh.AddComponent<Level14>());
        l14.myPlayer = player;
        l14.newLocation = NewLocation(14);
        l14.allPositions = Spots(14, 7);
        l14.myEnemy = zombies;
        l14.slander = slander;
        l14.slanderPos = SlanderPos(14);
        l14.indicator14 = Hidden(Make("indicator14", null, StartOf(14) + new Vector3(-5, 3, 12)));

        var l15 = Off(lh.AddComponent<Level15>());
        l15.myPlayer = player;
        l15.newLocation = NewLocation(15);
        l15.allPositions = Spots(15, 6);
        l15.myEnemy = zombies;
        l15.slander = slander;
        l15.slanderPos = SlanderPos(15);

        var l16 = Off(lh.AddComponent<Level16>());
        l16.myPlayer = player;
        l16.newLocation = NewLocation(16);
        l16.allPositions = Spots(16, 7);
        l16.myEnemy = mixed;
        l16.slander = slander;
        l16.slanderPos = SlanderPos(16);

        var l17 = Off(lh.AddComponent<Level17>());
        l17.myPlayer = player;
        l17.newLocation = NewLocation(17);
        l17.allPositions = Spots(17, 6);
        l17.myEnemy = zombies;
        l17.slander = slander;
        l17.salnderPos = SlanderPos(17);

        // Levels 18–30: empty scripts in the first commit, nothing spawns.
        Off(lh.AddComponent<Level18>());
        Off(lh.AddComponent<Level19>());
        Off(lh.AddComponent<Level20>());
        Off(lh.AddComponent<Level21>());
        Off(lh.AddComponent<Level22>());
        Off(lh.AddComponent<Level23>());
        Off(lh.AddComponent<Level24>());
        Off(lh.AddComponent<Level25>());
        Off(lh.AddComponent<Level26>());
        Off(lh.AddComponent<Level27>());
        Off(lh.AddComponent<Level28>());
        Off(lh.AddComponent<Level29>());
        Off(lh.AddComponent<Level30>());
    }

    /// <summary>
    /// The label is named after the panel, such as "AlertDialogPanelText".
    /// </summary>
    static GameObject Alert(GameObject canvas, string name, string text)
    {
        var panel = Hidden(Make(name, canvas));
        panel.AddComponent<AlertDialogScript>();
        Label(name + "Text", panel, text);
        Button("OkButton", panel);
        return panel;
    }

    /// <summary>The level's spawn points: empty objects named "L{level} spawn{i}".</summary>
    static GameObject[] Spots(int level, int count)
    {
        // count must not exceed the nine SpawnOffsets entries. Spots(2, 5) puts "L2 spawn0" at
        // (100, 0, 25).
        var spots = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            spots[i] = Make("L" + level + " spawn" + i, null, StartOf(level) + SpawnOffsets[i]);
        }
        return spots;
    }

    static GameObject NewLocation(int level)
    {
        // For level 5, this is "L5 start" at (400, 0, 0).
        return Make("L" + level + " start", null, StartOf(level));
    }

    static GameObject SlanderPos(int level)
    {
        // The point sits 5 left and 12 ahead of the level's start.
        return Make("L" + level + " slanderPos", null, StartOf(level) + new Vector3(-5, 0, 12));
    }
}
