// The start: does the engine's part for one scene. It builds the scene in code from the game's own
// classes, runs its frames at 30 a second and feeds it typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Each RunFrame call advances Time.time by this step times Time.timeScale, so 30 calls make
    /// one game second while play is not paused.
    /// </summary>
    private const float frameTime = 1f / 30f;

    /// <summary>
    /// Scene objects that printState and command read; buildLevel sets the first two and buildMenu
    /// the rest.
    /// </summary>
    private static TextMesh menuBar;
    private static TextMesh timerText;
    /// <summary>
    /// command and printState take a non-null lockLabel to mean the menu scene is loaded.
    /// </summary>
    private static UILabel lockLabel;
    private static GameObject startButton;
    private static UILabel blinkingLabel;
    private static PaymentController aidsItem;
    private static PaymentController armorItem;

    public static void Main(string[] args)
    {
        if (!start(args))
        {
            Console.WriteLine("usage: mission N | business N | training | find | menu");
            return;
        }
        string line;
        // Reads commands until the end of input, when ReadLine returns null.
        while ((line = Console.ReadLine()) != null)
        {
            command(line.Trim());
        }
    }

    // loads the scene that the arguments name and runs its first frame
    public static bool start(params string[] args)
    {
        // Clears the objects, pending invokes and trigger contacts of any earlier scene, so each
        // start builds from nothing.
        Engine.UnloadScene();
        string scene = args.Length > 0 ? args[0] : "";
        int number = 0;
        if (args.Length > 1)
        {
            // A missing or non-numeric number leaves 0, which gives index -1 below and so fails
            // for mission and business.
            int.TryParse(args[1], out number);
        }
        // N is one-based: "mission 2" asks for index 1, and getByIndex's null for an index outside
        // the table sends an unknown number on to the final false.
        if ((scene == "mission" && Levels.instance.getByIndex(number - 1) != null) || (scene == "business" && BusinessLevels.instance.getByIndex(number - 1) != null))
        {
            GameManager.instance.setCurrentLevel(scene == "mission" ? Level.LevelType.Mission : Level.LevelType.Business, number - 1);
        }
        else if (scene == "training")
        {
            // Training and find have no table entry, so a level with id 0 on the "city" map is
            // made for them here.
            GameManager.instance.setCurrentLevel(new Level(0, "Training", Level.LevelType.Training, Level.GoalType.Training, "city"));
        }
        else if (scene == "find")
        {
            GameManager.instance.setCurrentLevel(new Level(0, "Find", Level.LevelType.Mission, Level.GoalType.Find, "city"));
        }
        else if (scene != "menu")
        {
            return false;
        }
        // The menu scene sets no current level; the other scenes build the level from the one just
        // set.
        if (scene == "menu")
        {
            buildMenu();
        }
        else
        {
            buildLevel();
        }
        // The first frame runs every Start, including PlayerScript's, which starts the game,
        // before the first state line is printed.
        Engine.RunFrame(frameTime);
        printState();
        return true;
    }

    private static GameObject create(string name, Vector3 position)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject;
    }

    /// <summary>
    /// The collider's centre is raised by half its height so it stands on the object's position: a
    /// height of 2 gives a centre at 1, spanning 0 to 2.
    /// </summary>
    private static T addCollider<T>(GameObject gameObject, Vector3 size) where T : Collider, new()
    {
        T collider = gameObject.AddComponent<T>();
        collider.center = new Vector3(0f, size.y / 2f, 0f);
        collider.size = size;
        return collider;
    }

    private static AudioClip clip(string name)
    {
        return new AudioClip { name = name };
    }

    // the enemy's moving parts, shared by level and menu enemies
    private static void addEnemyParts(GameObject enemy)
    {
        // shoot only picks targets with this tag, a Hit_Body and an Animator, all of which are
        // added here.
        enemy.tag = "Enemy";
        addCollider<CapsuleCollider>(enemy, new Vector3(0.6f, 2f, 0.6f));
        enemy.AddComponent<Animator>();
        MoveScript moveScript = enemy.AddComponent<MoveScript>();
        moveScript.walkSpeed = 1.5f;
        moveScript.runSpeed = 3f;
        EnemyGunRenderHelper guns = enemy.AddComponent<EnemyGunRenderHelper>();
        guns.walkGun = new GameObject("Walk Gun");
        guns.aimGun = new GameObject("Aim Gun");
        guns.fireGun = new GameObject("Fire Gun");
        enemy.AddComponent<vp_Shooter>();
        enemy.AddComponent<Hit_Body>().RootObject = enemy;
    }

    // an enemy prefab: made inactive first, it takes no part in play
    private static GameObject enemyPrefab(string name)
    {
        GameObject enemy = new GameObject(name);
        // Made inactive before its components are added, so RunFrame never starts or updates them;
        // Engine.copy makes the active copies that play.
        enemy.SetActive(false);
        addEnemyParts(enemy);
        enemy.AddComponent<Status>();
        EnemyScript enemyScript = enemy.AddComponent<EnemyScript>();
        enemyScript.buddyFeelRadius = 8;
        enemyScript.aimSpeed = 6f;
        enemyScript.seeTargetRange = 80f;
        enemyScript.walkTime = 3f;
        enemyScript.runTime = 2f;
        enemyScript.lookArroundTime = 2f;
        enemyScript.fireTime = 2f;
        enemyScript.aimTime = 2f;
        enemyScript.deadViewTime = 2f;
        return enemy;
    }

    public static void buildLevel()
    {
        Level level = GameManager.instance.getCurrentLevel();
        // Every object is placed relative to the level's start position, so start must have set
        // the current level first.
        Vector3 ground = level.startPosition;

        GameObject player = create("Player", ground);
        player.tag = "Player";
        addCollider<CapsuleCollider>(player, new Vector3(0.6f, 1.8f, 0.6f));
        player.AddComponent<vp_FPPlayerEventHandler>();
        player.AddComponent<PlayerScript>();

        create("RootUI", ground).AddComponent<vp_UFPSMobileDemo>();

        GameObject bar = create("Menu Bar", ground);
        menuBar = bar.AddComponent<TextMesh>();
        // Hidden at first, so printState reports the bar as hidden until something shows it.
        bar.SetActive(false);
        create("Game Menu", ground).AddComponent<GameMenuController>().menuBar = menuBar;

        GameObject timer = create("Timer", ground);
        timerText = timer.AddComponent<TextMesh>();
        // printState shows timerText only while this object is active.
        timer.AddComponent<TimeTracker>();

        GameObject sound = create("Sound", ground);
        sound.AddComponent<AudioSource>();
        SoundEffects soundEffects = sound.AddComponent<SoundEffects>();
        soundEffects.headShotShout = clip("headshot shout");
        soundEffects.deathSound = clip("death");
        soundEffects.deathMenu = clip("death menu");
        soundEffects.winMenu = clip("win menu");

        BornScript spawner = create("Spawner", ground + new Vector3(0f, 0f, 25f)).AddComponent<BornScript>();
        spawner.characters = new[] { enemyPrefab("Enemy A"), enemyPrefab("Enemy B") };
        // Only a level whose goal is Run gets runners; every other goal spawns normal enemies.
        spawner.enemyBehavior = level.goalType == Level.GoalType.Run ? EnemyScript.Behavior.RUNNER : EnemyScript.Behavior.NORMAL;
        spawner.enemyLimit = 3;
        spawner.bornFrequency = new Vector2(0.5f, 1f);
        spawner.multiplyParam = 1f;
        spawner.enemyParams = new BornScript.EnemyParams();

        GameObject position = create("Defended Position", ground + new Vector3(15f, 0f, 25f));
        // A 3-unit trigger standing on the ground; Engine sends OnTriggerEnter to its components
        // when another collider first overlaps it.
        addCollider<CapsuleCollider>(position, new Vector3(3f, 3f, 3f)).isTrigger = true;
        position.AddComponent<EnemyTargetPosition>();
        position.AddComponent<EnterEventSender>();
    }

    public static void buildMenu()
    {
        // The menu has no current level, so the player stands at the origin.
        GameObject player = create("Player", Vector3.zero);
        player.tag = "Player";
        addCollider<CapsuleCollider>(player, new Vector3(0.6f, 1.8f, 0.6f));

        for (int i = 0; i < 2; i++)
        {
            // Two enemies, 3 units apart on x and 10 ahead on z.
            GameObject enemy = create("Menu Enemy " + (i + 1), new Vector3(i * 3f, 0f, 10f));
            addEnemyParts(enemy);
            MenuEnemyScript menuEnemy = enemy.AddComponent<MenuEnemyScript>();
            menuEnemy.buddyFeelRadius = 8;
            menuEnemy.aimSpeed = 6f;
            menuEnemy.seePlayerRange = 40f;
            menuEnemy.walkTime = 3f;
            menuEnemy.lookArroundTime = 2f;
            menuEnemy.fireTime = 2f;
            menuEnemy.aimTime = 2f;
            menuEnemy.deadViewTime = 2f;
        }

        BusinessMenuScript businessMenu = new GameObject("Business Menu").AddComponent<BusinessMenuScript>();
        startButton = new GameObject("Start Button");
        // Starts hidden; BusinessMenuScript.lockTimerFinished shows it and hides lockTimer.
        startButton.SetActive(false);
        GameObject lockTimer = new GameObject("Lock Timer");
        lockLabel = lockTimer.AddComponent<UILabel>();
        BusinessMenuTimerScript lockTimerScript = lockTimer.AddComponent<BusinessMenuTimerScript>();
        // Once lockTimerFinished has run, lockLabel's object is inactive and printState reports
        // the lock as over.
        lockTimerScript.remainingTime = 5f;
        lockTimerScript.businessMenu = businessMenu;
        businessMenu.lockTimer = lockTimer;
        businessMenu.startButton = startButton;

        GameObject blinking = new GameObject("Blinking Label");
        blinkingLabel = blinking.AddComponent<UILabel>();
        // Red starts at 0.8; printState prints it so that the colour changes can be followed.
        blinkingLabel.color = new Color(0.8f, 0.8f, 0.8f);
        blinking.AddComponent<ColorChangeScript>();

        // The items that the buy commands call Pay on.
        aidsItem = new GameObject("Aids Item").AddComponent<PaymentController>();
        aidsItem.money = 500;
        aidsItem.aids = 1;
        armorItem = new GameObject("Armor Item").AddComponent<PaymentController>();
        armorItem.gold = 5;
        armorItem.armory = 1;
    }

    // runs one typed command, then prints what the scene shows
    public static void command(string line)
    {
        // Runs of spaces give no empty words, so "wait   2" still has "wait" and "2"; missing
        // words become empty strings.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string what = words.Length > 1 ? words[1] : "";
        float seconds;
        // Invariant culture makes "0.5" parse the same under any locale.
        if (verb == "wait" && float.TryParse(what, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // The frame count is the rounded seconds over the frame time: "wait 2" runs 60 frames,
            // "wait 0.01" rounds 0.3 to none, and a negative time runs none.
            for (int frame = 0; frame < Mathf.RoundToInt(seconds / frameTime); frame++)
            {
                Engine.RunFrame(frameTime);
            }
        }
        else if (verb == "shoot" && (what == "body" || what == "head"))
        {
            shoot(what);
        }
        else if (line == "ammo" && lockLabel == null)
        {
            GameManager.instance.ammoFinished();
        }
        else if ((line == "buy aids" || line == "buy armor") && lockLabel != null)
        {
            (what == "aids" ? aidsItem : armorItem).Pay();
        }
        else if (line == "status")
        {
            PlayerModel model = PlayerModel.instance;
            Console.WriteLine("money " + model.getMoney() + ", gold " + model.getGold() + ", armory " + model.getArmory() + ", aids " + model.getAids() + ", achieved level " + model.getAchievedLevel());
        }
        else
        {
            Console.WriteLine("commands: wait S | shoot body | shoot head | ammo | buy aids | buy armor | status");
        }
        printState();
    }

    // the nearest living enemy (its animator not in the dying state, 3) is hit: its body by a
    // bullet, or its head as a head hitbox would
    private static void shoot(string part)
    {
        // Without a tagged player, the search centres on the origin.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Vector3 from = player ? player.transform.position : Vector3.zero;
        // Colliders within 1000 units that are tagged Enemy, carry a Hit_Body and whose Animator
        // state is not 3, nearest first; null when there are none.
        Collider target = Physics.OverlapSphere(from, 1000f).Where(c => c.tag == "Enemy" && c.GetComponent<Hit_Body>() && c.GetComponent<Animator>().GetInteger("state") != 3).OrderBy(c => Vector3.Distance(c.transform.position, from)).FirstOrDefault();
        // A win or death menu sets timeScale to 0, and then no shot is taken even when there is a
        // target.
        if (Time.timeScale == 0f)
        {
            Console.WriteLine("Play is paused by a menu");
        }
        else if (target == null)
        {
            Console.WriteLine("No enemy in sight");
        }
        else if (part == "head")
        {
            // A head shot sends the hitMessage message with "head" to the enemy's components and
            // makes no bullet.
            target.gameObject.SendMessage("hitMessage", "head");
        }
        else
        {
            // A body shot builds a bullet of 30 damage and 10 force and hands it to the enemy's
            // Hit_Body as if it struck the centre of the enemy's bounds.
            AS_Bullet bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
            bullet.Damage = 30f;
            bullet.HitForce = 10f;
            target.GetComponent<Hit_Body>().OnHit(new RaycastHit { collider = target, point = target.bounds.center }, bullet);
        }
    }

    private static void printState()
    {
        // In the menu the line shows the lock label's text or "over", the start button and the
        // label's red to two decimals; in a level, it shows the bar's text or "hidden" and the
        // timer's text or "none".
        if (lockLabel != null)
        {
            Console.WriteLine("[lock " + (lockLabel.gameObject.activeSelf ? lockLabel.text : "over") + " | start button " + (startButton.activeSelf ? "shown" : "hidden") + " | label red " + blinkingLabel.color.r.ToString("0.00", CultureInfo.InvariantCulture) + "]");
        }
        else
        {
            Console.WriteLine("[bar " + (menuBar.gameObject.activeSelf ? menuBar.text : "hidden") + " | timer " + (timerText.gameObject.activeSelf ? timerText.text : "none") + "]");
        }
    }
}
