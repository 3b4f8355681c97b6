// The host's level scene: one builder makes any level from its LevelData (player, music and its curves, coins,
// secrets, a checkpoint, hazards, traps, forces and the level end), with the in-level screens wired as a scene would.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using static Build;

public static class Level
{
    /// <summary>
    /// Every level's length along x. The checkpoint sits at half of it (200), the spikes at three
    /// quarters (300), the level end at 400 and the end portal ten units beyond.
    /// </summary>
    public const float Length = 400f;

    /// <summary>
    /// Objects are made in a fixed order. Mechanics finds "Traps" and "MapScreen" by name, so both
    /// must already exist when it is called.
    /// </summary>
    public static void Build(string scene)
    {
        var db = Resources.Load<LevelDB>("LevelDB");
        var skins = Resources.Load<SkinDB>("SkinDB");
        int idx = db.GetLevelIdx(scene);
        var level = db.levels[idx];
        // Common runs first, so the shared data objects and the event system are in place before
        // any level component is added.
        Menu.Common();

        Add<GameInitializator>("GameInitializator");
        Add<SetMatsColor>("MatsColor").color = level.bgColor;

        var musicGo = Obj("Music");
        musicGo.AddComponent<AudioSource>();
        var events = musicGo.AddComponent<AudioEvents>();
        // Names and curves pair by index. "Speed" rises from 1 at time 0 to 1.2 at time 60, while
        // "ControlSpeed" and "CameraZoom" each hold 1 with a single key.
        events.curveNames = new[] { "Speed", "ControlSpeed", "CameraZoom" };
        events.curves = new[] { Curve(0, 1, 60, 1.2f), Curve(0, 1), Curve(0, 1) };
        musicGo.AddComponent<AudioLowPassFilter>().enabled = false;
        var music = musicGo.AddComponent<MusicSource>();
        // Each level unlocks the next armor and trail in SkinDB, wrapping to the first. For
        // example, level index 2 with three armors gives armor (2 + 1) % 3 = 0. The modulo needs
        // at least one armor and one trail.
        music.coinsSkinUnlock = new SkinUnlock { skinType = SkinType.Armor, skinIdx = (idx + 1) % skins.armors.Length };
        music.secretsSkinUnlock = new SkinUnlock { skinType = SkinType.Trail, skinIdx = (idx + 1) % skins.trails.Length };

        var score = Add<ScoreManager>("ScoreManager");
        Add<TrapActivator>("TrapActivator");
        // Screens runs before the player and Mechanics because Mechanics later looks up the
        // MapScreen object that Screens makes.
        Screens(level);

        // Camera rig: follow, shake, effects
        var rig = Obj("CameraRig", Obj("CameraRoot").transform);
        var follow = rig.AddComponent<CameraSmoothFollow>();
        var cam = Menu.Camera();
        cam.transform.SetParent(rig.transform, false);
        cam.transform.localPosition = new Vector3(0, 0, -10);
        follow.cameraShake = cam.gameObject.AddComponent<CameraShake>();

        // Player
        var player = Obj("Odium");
        player.tag = "Player";
        player.layer = LayerMask.NameToLayer("Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<TrailRenderer>();
        var animator = player.AddComponent<Animator>();
        var particles = player.AddComponent<ParticleSystem>();
        var partsGo = Obj("Parts", player.transform);
        var parts = partsGo.AddComponent<SetOdiumParts>();
        // Control and OdiumBase receive the same score manager, parts setter and particle system,
        // so both work on one shared set of objects.
        var control = player.AddComponent<Control>();
        control.animator = animator;
        control.particles = particles;
        control.scoreManager = score;
        control.odiumPartsSetter = parts;
        var odium = player.AddComponent<OdiumBase>();
        odium.scoreManager = score;
        odium.setOdiumParts = parts;
        odium.odiumPartsContainer = partsGo;
        odium.particles = particles;
        odium.cameraFollow = follow;
        odium.spawnShakeAmount = 0.1f;
        odium.spawnShakeDuration = 0.2f;
        // The death effect starts inactive under the player. OdiumBase is given both its
        // GameObject and its DeathFx component as separate fields.
        var deathGo = Obj("DeathFx", player.transform, false);
        deathGo.AddComponent<ParticleSystem>();
        odium.deathFx = deathGo.AddComponent<AssemblyCSharp.DeathFx>();
        odium.deathObject = deathGo;
        var charged = Add<OdiumChargedFx>("ChargedFx", player.transform);
        charged.fx = Obj("ChargedGlow", charged.transform, false);
        var water = Add<UnderWater>("UnderWater", player.transform);
        water.particleSystem = water.gameObject.AddComponent<ParticleSystem>();
        water.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        // Splash instances come from a prefab whose TemporaryObject has a delay of 1. The
        // underwater child detects contact through a circle collider set as a trigger.
        water.splashPrefab = Engine.Prefab("Splash", s => s.AddComponent<TemporaryObject>().delay = 1);
        water.waterfallSplash = Obj("WaterfallSplash", water.transform, false);
        // The follow target is assigned only here, after the player object exists.
        follow.followTransform = player.transform;

        // Start portal, pickups, checkpoint
        var startGo = Obj("StartPortal");
        startGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var start = startGo.AddComponent<StartCheckpoint>();
        start.animator = startGo.AddComponent<Animator>();
        // The "BegginingPortal" and "TriggerLoad" clips each get an event at 0.5 that calls
        // TrueCheckpointResume. One AudioSource serves as both the pickup sound and the resume
        // sound.
        start.animator.AddEvent("BegginingPortal", 0.5f, "TrueCheckpointResume");
        start.animator.AddEvent("TriggerLoad", 0.5f, "TrueCheckpointResume");
        start.pickupSound = startGo.AddComponent<AudioSource>();
        start.resumeSound = start.pickupSound;
        for (int i = 0; i < level.numCoins; i++)
        {
            var coinGo = Obj("Coin" + (i + 1));
            // Coins are spread evenly from x 40 toward Length − 40. With four coins the step is
            // 320 / 4 = 80, placing them at 40, 120, 200 and 280. With zero coins the loop never
            // runs, so the division is never reached.
            coinGo.transform.position = new Vector3(40 + i * (Length - 80) / level.numCoins, 0, 0);
            coinGo.AddComponent<BoxCollider2D>().isTrigger = true;
            var coin = coinGo.AddComponent<Coin>();
            coin.idleObject = Obj("Idle", coinGo.transform);
            coin.idleObject.AddComponent<SpriteRenderer>();
            coin.pickupObject = Obj("Picked", coinGo.transform, false);
            coin.DestroyOnPick = false;
        }
        for (int i = 0; i < level.numSecrets; i++)
        {
            var secretGo = Obj("Secret" + (i + 1));
            // Secrets sit 120 apart, starting at x 60 and 5 units up. Indices 0, 1 and 2 give x
            // 60, 180 and 300. secretIdx keeps the zero-based loop index, while the object names
            // start at one.
            secretGo.transform.position = new Vector3(60 + i * 120, 5, 0);
            secretGo.AddComponent<BoxCollider2D>().isTrigger = true;
            var secret = secretGo.AddComponent<Secret>();
            secret.secretIdx = i;
            secret.idleObject = Obj("Idle", secretGo.transform);
            secret.idleObject.AddComponent<SpriteRenderer>();
            secret.pickupObject = Obj("Picked", secretGo.transform, false);
            secret.DestroyOnPick = false;
        }
        var cpGo = Obj("Checkpoint");
        // The checkpoint stands at Length / 2 = 200, midway between the start and the level end.
        cpGo.transform.position = new Vector3(Length / 2, 0, 0);
        cpGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var cp = cpGo.AddComponent<Checkpoint>();
        cp.animator = cpGo.AddComponent<Animator>();
        cp.animator.AddEvent("TriggerLoad", 0.5f, "TrueCheckpointResume");
        cp.pickupSound = cpGo.AddComponent<AudioSource>();
        cp.resumeSound = cp.pickupSound;
        cp.DestroyOnPick = false;

        // Hazards and mechanics
        var spikes = Obj("Spikes");
        // The spikes carry the "Deadly" tag and a solid, non-trigger collider. They sit 8 units
        // below the line at x 300.
        spikes.tag = "Deadly";
        spikes.transform.position = new Vector3(Length * 0.75f, -8, 0);
        spikes.AddComponent<BoxCollider2D>();
        var traps = Obj("Traps");
        // Mechanics finds this "Traps" object by name and parents every trap under it, so it has
        // to be built and active before that call.
        Obj("Triggers", traps.transform);
        Mechanics(level, player);
        var speed = Add<SpeedSetter>("SpeedSetter");
        // The speed setter at x 300 changes speed to 30. This is the same x as the spikes.
        speed.transform.position = new Vector3(300, 0, 0);
        speed.newSpeed = 30;

        // Level end and its portal
        var endGo = Obj("LevelEnd");
        endGo.transform.position = new Vector3(Length, 0, 0);
        endGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var end = endGo.AddComponent<LevelEnd>();
        end.checkpointAnimator = endGo.AddComponent<Animator>();
        end.audioSource = endGo.AddComponent<AudioSource>();
        // The end is given a disappear delay of 0.3 and an end-game delay of 0.5. Its animator and
        // audio source sit on the end's own object.
        end.disappearDelay = 0.3f;
        end.endGameDelay = 0.5f;
        var portalGo = Obj("EndPortal");
        portalGo.transform.position = new Vector3(Length + 10, 0, 0);
        portalGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var portal = portalGo.AddComponent<EndPortal>();
        portal.animator = portalGo.AddComponent<Animator>();
        portal.DestroyOnPick = false;
        // The end reaches the portal through portalPosition, which is set after the portal is
        // placed at x 410.
        end.portalPosition = portalGo.transform;
    }

    /// <summary>
    /// Makes a trap at x with an animator, its message and a trigger child 10 units before it.
    /// Activation time scales with position: x 60 gives 3, x 80 gives 4 and x 200 gives 10. The
    /// result is typed as Trap, so callers cast it back to T when they need its fields.
    /// </summary>
    static Trap TrapWithTrigger<T>(string name, Transform traps, float x, string message) where T : Trap
    {
        var go = Obj(name, traps);
        go.transform.position = new Vector3(x, 0, 0);
        var trap = go.AddComponent<T>();
        trap.animator = go.AddComponent<Animator>();
        trap.sendMessage = message;
        trap.timeActivated = x / 20f;
        var trigger = Obj(name + "Trigger", go.transform);
        // The local offset is taken relative to the trap. A trap at x 80 therefore gets its
        // trigger at world x 70.
        trigger.transform.localPosition = new Vector3(-10, 0, 0);
        trigger.AddComponent<BoxCollider2D>();
        trigger.AddComponent<TrapTrigger>();
        return trap;
    }

    /// <summary>
    /// Makes a child holding a body of the given type plus a solid box collider. Both the rocket
    /// and the boulder are built this way.
    /// </summary>
    static Rigidbody2D Body(string name, Transform parent, RigidbodyType2D type)
    {
        var body = Add<Rigidbody2D>(name, parent);
        body.bodyType = type;
        body.gameObject.AddComponent<BoxCollider2D>();
        return body;
    }

    /// <summary>Traps, forces, bosses' pieces and per-frame visuals, placed along the level.</summary>
    static void Mechanics(LevelData level, GameObject player)
    {
        // GameObject.Find returns only active objects, so "Traps" must be active here and already
        // created by Build.
        var traps = GameObject.Find("Traps").transform;
        var spike = (SpikeTrap)TrapWithTrigger<SpikeTrap>("SpikeTrap", traps, 60, "Drop");
        spike.projectile = Obj("Spike", spike.transform);
        // A floor collider sits 20 units under the spike trap at x 60.
        Add<BoxCollider2D>("Floor").transform.position = new Vector3(60, -20, 0);

        var bazooka = (BazookaTrap)TrapWithTrigger<BazookaTrap>("Bazooka", traps, 80, "ShootProjectile");
        bazooka.projectilePosition = Obj("Muzzle", bazooka.transform).transform;
        bazooka.projectileDirection = Vector3.left;
        bazooka.projectileSpeed = 10;
        bazooka.shootingTime = 1;
        // The rocket's body is a kinematic child and its explosion starts inactive. The prefab's
        // StraightProjectile is kept on the bazooka, and the boss weapons below reuse it from
        // there.
        bazooka.projectile = Engine.Prefab("Rocket", r =>
        {
            var proj = r.AddComponent<StraightProjectile>();
            proj.theProjectile = Body("RocketBody", r.transform, RigidbodyType2D.Kinematic);
            proj.explosion = Obj("RocketExplosion", r.transform, false);
        }).GetComponent<StraightProjectile>();

        // The portal trap sends an empty message. Its exit sits at (160, 2), and the end effect
        // prefab carries a TemporaryObject.
        var portal = (PortalTrap)TrapWithTrigger<PortalTrap>("PortalTrap", traps, 120, "");
        portal.endPortal = Obj("PortalExit").transform;
        portal.endPortal.position = new Vector3(160, 2, 0);
        portal.endEffectPrefab = Engine.Prefab("PortalEffect", e => e.AddComponent<TemporaryObject>());

        // The catapult uses the plain Trap with a Catapult component beside it. The Catapult
        // pushes a dynamic boulder child with a force of 500 straight up.
        var catapult = TrapWithTrigger<Trap>("CatapultTrap", traps, 140, "addForce");
        var launcher = catapult.gameObject.AddComponent<Catapult>();
        launcher.force = new Vector2(0, 500);
        launcher.projectile = Body("Boulder", catapult.transform, RigidbodyType2D.Dynamic);

        var mines = TrapWithTrigger<Trap>("MineTrap", traps, 170, "SpawnMine");
        var spawner = mines.gameObject.AddComponent<MineSpawner>();
        spawner.direction = new Vector3(-200, 0, 0);
        // Bomb first makes the body kinematic, and the mine prefab then switches it to dynamic.
        // Spawned mines are therefore under gravity, while the bomb placed at (190, 5) stays
        // kinematic.
        spawner.minePrefab = Engine.Prefab("Mine", m => Bomb(m).GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic);
        Bomb(Obj("Bomb", null)).transform.position = new Vector3(190, 5, 0);

        var inverseGo = Obj("InverseControl");
        inverseGo.transform.position = new Vector3(150, 0, 0);
        inverseGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var inverse = inverseGo.AddComponent<InverseControlTrap>();
        inverse.inverseAudioSource = inverseGo.AddComponent<AudioSource>();
        inverse.normalAudioSource = inverseGo.AddComponent<AudioSource>();
        // Two AudioSources share the inverse trap's object, and the gravity effect animator lives
        // on a child. With toggles set, the trap switches state rather than only setting it.
        inverse.gravitySwitchFx = Add<Animator>("GravityFx", inverseGo.transform);
        inverse.toggles = true;

        var fall = Obj("Waterfall");
        fall.tag = "Water";
        fall.transform.position = new Vector3(250, 0, 0);
        fall.AddComponent<BoxCollider2D>().isTrigger = true;
        // The waterfall is a trigger tagged "Water" at x 250, with an influence of 8.
        fall.AddComponent<WaterfallInfluence>().influence = 8;

        var barrier = Obj("Barrier");
        barrier.transform.position = new Vector3(260, 0, 0);
        barrier.AddComponent<ParticleSystem>();
        barrier.AddComponent<Barrier>().barrierType = BarrierType.DIRECTION;

        var laserGo = Obj("Laser");
        laserGo.transform.position = new Vector3(280, -50, 0);
        var laser = laserGo.AddComponent<Laser>();
        // The mask has only the Player layer's bit set. For example, layer 8 would give 1 << 8 =
        // 256.
        laser.layers = 1 << LayerMask.NameToLayer("Player");
        laser.damaging = true;

        var proximity = Obj("ProximityWall");
        proximity.transform.position = new Vector3(320, 0, 0);
        proximity.AddComponent<ProximityEnabledCollider>().enableProximity = 20;
        // The wall's collider is a separate child that starts disabled. It is paired with a
        // proximity value of 20 on the parent.
        Add<BoxCollider2D>("ProximityCollider", proximity.transform).enabled = false;

        var caveGo = Obj("CaveToggle");
        caveGo.transform.position = new Vector3(330, 0, 0);
        caveGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var cave = Add<CaveSystem>("Cave");
        cave.visuals = Obj("CaveVisuals", cave.transform, false);
        // The toggle at x 330 and the cave are separate objects, linked through TogleCave.cave.
        // The cave's visuals start inactive.
        caveGo.AddComponent<TogleCave>().cave = cave;

        var timed = TrapWithTrigger<Trap>("TimedTrap", traps, 40, "");
        timed.directActivation = true;
        // The helper would already give 40 / 20 = 2, so this sets the same time again, alongside
        // direct activation.
        timed.timeActivated = 2;

        var rail = Add<LevelRail>("LevelRail");
        // Three points are appended to the rail's existing line: (340, 0), (360, 10) and (380,
        // 10).
        rail.line.points.AddRange(new[] { new Vector2(340, 0), new Vector2(360, 10), new Vector2(380, 10) });

        Add<NightmareBehaviour>("NightmareOnly").gameObject.AddComponent<SpriteRenderer>();
        // One object keeps NightmareBehaviour's default flag and has a sprite. The other has
        // nightmareOnly cleared.
        Add<NightmareBehaviour>("NormalOnly").nightmareOnly = false;

        var cinematicGo = Obj("Cinematic");
        cinematicGo.transform.position = new Vector3(350, 0, 0);
        cinematicGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var cinematic = cinematicGo.AddComponent<CinematicPlayer>();
        cinematic.videoPlayer = cinematicGo.AddComponent<VideoPlayer>();
        cinematic.audioSource = cinematicGo.AddComponent<AudioSource>();
        cinematic.cinematicIdx = 1;
        // The cinematic teleports to the end only in boss levels. Its toggled object starts
        // active, and its disabled object starts inactive.
        cinematic.teleportToEnd = level.isBoss;
        cinematic.toggleObjects = new[] { Obj("CinematicHidden", cinematicGo.transform) };
        cinematic.disableObjects = new[] { Obj("CinematicScreen", cinematicGo.transform, false) };

        // The boss pieces reuse the rocket and mine prefabs built above, so this block must stay
        // after the bazooka and mine traps. The boss trap at x 20 gets activation time 1.
        if (level.isBoss)
        {
            var bossTrap = (BossTrap)TrapWithTrigger<BossTrap>("BossTrap", traps, 20, "");
            bossTrap.resetAnimator = true;
            var weaponsTrap = TrapWithTrigger<Trap>("BossWeapons", traps, 200, "LaunchRocket");
            var weapons = weaponsTrap.gameObject.AddComponent<FearBossWeapons>();
            weapons.rocketOrigins = new[] { Obj("RocketOrigin", weapons.transform).transform };
            weapons.rocketPrefab = bazooka.projectile.gameObject;
            weapons.mineOrigins = new[] { Obj("MineOrigin", weapons.transform).transform };
            weapons.minePrefab = spawner.minePrefab;
            var gate = Obj("BossGate");
            gate.transform.position = new Vector3(220, 0, 0);
            gate.AddComponent<BoxCollider2D>().isTrigger = true;
            gate.AddComponent<Animator>();
            // The boss gate at x 220 is a trigger with a threshold of 2.
            gate.AddComponent<FearBossGate>().triggerTreshold = 2;
            var boss = Add<SadBoss>("SadBoss");
            boss.eye = Add<SpriteRenderer>("BossEye", boss.transform);
            boss.bottomLights = new Renderer[] { Add<SpriteRenderer>("BossLight", boss.transform) };
            boss.bossColor = Color.red;
        }

        // Per-frame visuals
        var railRig = Obj("RailRig", Obj("RailCameraRoot").transform);
        railRig.AddComponent<CameraSmoothFollowRail>().followTransform = player.transform;
        Add<Camera>("RailCamera", railRig.transform).transform.localPosition = new Vector3(0, 0, -10);
        var follower = Add<FollowOdium>("Follower");
        follower.positionFrames = 5;
        follower.followSpeed = 10;
        follower.rotationSpeed = 10;
        var chaser = Add<FollowGameObject>("Chaser");
        chaser.followObject = player;
        chaser.positionFrames = 5;
        chaser.lerpSpeed = 5;
        chaser.catchupTime = 1;
        var spinner = Add<Odium.Common.RotateSelf>("Spinner");
        spinner.Speed = 90;
        spinner.gameObject.AddComponent<SpriteRenderer>();
        var wobble = Add<ScaleWobble>("Wobbler");
        wobble.gameObject.AddComponent<SpriteRenderer>();
        wobble.animateSpeed = 2;
        wobble.wobbleScale = 0.2f;
        var wiggle = Add<Wiggle>("Wiggler");
        wiggle.gameObject.AddComponent<SpriteRenderer>();
        wiggle.intensity = Vector3.one;
        wiggle.movementSpeeds = Vector3.one;
        var sprite = Obj("Sprite");
        var anim = sprite.AddComponent<SpriteAnimation>();
        anim.spriteRenderer = sprite.AddComponent<SpriteRenderer>();
        // Sprites made with new Sprite carry only a name here. The two frames alternate every 0.1,
        // loop, and start on their own.
        anim.sprites = new[] { new Sprite { name = "frame1" }, new Sprite { name = "frame2" } };
        anim.delay = 0.1f;
        anim.loop = true;
        anim.runOnStart = true;
        var shader = Obj("ShaderAnim");
        shader.AddComponent<SpriteRenderer>();
        var shaderAnim = shader.AddComponent<ShaderAnimation>();
        shaderAnim.rotateSpeed = 1;
        shaderAnim.wiggleSpeeds = Vector2.one;
        var chunk = Obj("Chunk");
        // The chunk sits far past the level end at x 1000, scaled 50 times, with a wobbling sprite
        // child.
        chunk.transform.position = new Vector3(1000, 0, 0);
        chunk.transform.localScale = new Vector3(50, 50, 50);
        chunk.AddComponent<ChunkDisabler>();
        Add<ScaleWobble>("ChunkWobble", chunk.transform).gameObject.AddComponent<SpriteRenderer>();
        // The minimap warning is parented under MapScreen, found by name, so Screens must have run
        // earlier. It points at world position (300, 0).
        var warning = Add<WarningMinimap>("Warning", GameObject.Find("MapScreen").transform);
        warning.worldPosition = new Vector2(300, 0);
    }

    /// <summary>
    /// Shared by the placed bomb and the mine prefab. It adds a box collider, a kinematic body, and
    /// an explosion that has its own animator and a body child.
    /// </summary>
    static GameObject Bomb(GameObject go)
    {
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        var bomb = go.AddComponent<OnCollisionExplosion>();
        bomb.anim = go.AddComponent<Animator>();
        bomb.bombBody = Obj("BombBody", go.transform);
        bomb.boopAmount = 0.2f;
        bomb.boopDuration = 0.2f;
        return go;
    }

    /// <summary>
    /// Builds the in-level screens under GameCanvas. GameScreens is added last, once every screen
    /// it points to exists.
    /// </summary>
    static void Screens(LevelData level)
    {
        var canvas = Obj("GameCanvas");
        var common = canvas.AddComponent<CommonScreen>();
        var t = canvas.transform;

        var waitingGo = Obj("WaitingScreen", t);
        var waiting = waitingGo.AddComponent<WaitingGameScreen>();
        // The waiting screen starts at alpha 0 but stays interactable, so it still blocks
        // raycasts. The pause screen starts at alpha 0 and non-interactive.
        waiting.canvasGroup = Group(waitingGo, 0);
        Translated("TapToStart", waitingGo.transform, "tap_to_start");

        var pauseGo = Obj("PauseScreen", t);
        var pause = pauseGo.AddComponent<PausedScreen>();
        pause.canvasGroup = Group(pauseGo, 0, false);
        pause.countdownAnimator = Add<Animator>("Countdown", pauseGo.transform);
        pause.pausedAudio = pauseGo.AddComponent<AudioSource>();
        // The resume button is also the pause screen's default selection. Retry and main menu go
        // through CommonScreen.
        pause.defaultSelecitonButton = Button("ResumeButton", pauseGo.transform, pause.ResumeButton, "resume");
        Button("RetryButton", pauseGo.transform, common.Retry, "retry");
        Button("MenuButton", pauseGo.transform, common.MainMenu, "main_menu");
        Button("PauseOptionsButton", pauseGo.transform, pause.OpenOptions, "options");
        var collectGo = Obj("PauseCollection", pauseGo.transform);
        var collect = collectGo.AddComponent<PauseColecionScreen>();
        collect.coins = Text("RunCoins", collectGo.transform);
        collect.maxCoins = Text("MaxCoins", collectGo.transform);
        collect.score = Text("RunScore", collectGo.transform);
        collect.maxScore = Text("MaxScore", collectGo.transform);
        collect.secrets = Text("RunSecrets", collectGo.transform);
        collect.maxSecrets = Text("MaxSecrets", collectGo.transform);
        // The three goal icons get full-alpha groups, while the run and best values are plain text
        // fields.
        collect.coinsIcon = Group(Obj("CoinsGoal", collectGo.transform));
        collect.scoreIcon = Group(Obj("ScoreGoal", collectGo.transform));
        collect.secretsIcon = Group(Obj("SecretsGoal", collectGo.transform));
        pause.score = collect;

        var mapGo = Obj("MapScreen", t);
        var map = mapGo.AddComponent<MapGameScreen>();
        var marker = Obj("ProgressMarker", mapGo.transform);
        // The progress marker starts at local x -200 on the map.
        marker.transform.localPosition = new Vector3(-200, 0, 0);
        map.progressMarker = marker.AddComponent<ProgressMarker>();
        map.deathMarker = (RectTransform)Obj("DeathMarker", mapGo.transform, false).transform;

        var scoreGo = Obj("ScoreScreen", t);
        var scoreScreen = scoreGo.AddComponent<ScoreGameScreen>();
        var scoreText = Obj("ScoreDisplay", scoreGo.transform);
        scoreText.AddComponent<TextMesh>();
        scoreText.AddComponent<ScoreDisplay>();

        var endGo = Obj("EndScreen", t);
        var endScreen = endGo.AddComponent<EndScreen>();
        endScreen.cGroup = Group(endGo, 0, false);
        // The end screen gets its own copy of the level card prefab. Instantiate names the copy
        // with "(Clone)", so it is renamed "EndCard".
        endScreen.levelCard = Object.Instantiate(Menu.LevelCardPrefab(), endGo.transform, false).GetComponent<LevelCard>();
        endScreen.levelCard.name = "EndCard";
        endScreen.powerAnim = Obj("PowerAnim", endGo.transform, false);
        endScreen.continueButton = Button("ContinueButton", endGo.transform, common.NextLevel, "continue").gameObject;
        endScreen.retryButton = Button("EndRetryButton", endGo.transform, common.Retry, "retry").gameObject;
        Button("EndMenuButton", endGo.transform, common.MainMenu, "main_menu");
        // The chained assignment makes five audio fields share one AudioSource. themeMusic is a
        // second source, and it is the only one given the level's clip here.
        endScreen.scoreAppearance = endScreen.appearingScoreAudio = endScreen.countAudio = endScreen.blastAudio = endScreen.finalScoreAudio = endGo.AddComponent<AudioSource>();
        endScreen.themeMusic = endGo.AddComponent<AudioSource>();
        endScreen.themeMusic.clip = level.music;
        var overlay = Screen<UnlockOverlay>("UnlockOverlay", endGo.transform);
        // A group from Screen starts at alpha 1, so it is set to 0 here. Both unlock panels also
        // start at alpha 0.
        overlay.canvasGroup.alpha = 0;
        overlay.explodeAnimator = overlay.gameObject.AddComponent<Animator>();
        overlay.skinUnlockUi = Group(Obj("SkinUnlocked", overlay.transform), 0);
        Translated("SkinUnlockedText", overlay.skinUnlockUi.transform, "skin_unlocked");
        overlay.nightmareUnlockUi = Group(Obj("NightmareUnlocked", overlay.transform), 0);
        Translated("NightmareUnlockedText", overlay.nightmareUnlockUi.transform, "nightmare_unlocked");
        endScreen.unlockOverlay = overlay;

        var quitGo = Obj("PauseButtonScreen", t);
        var quit = quitGo.AddComponent<PauseQuitButtonGameScreen>();
        quit.canvasGroup = Group(quitGo);
        // The pause button is bound to the quit screen's own PauseClick. Its screen group stays
        // visible.
        quit.pauseButton = Button("PauseButton", quitGo.transform, quit.PauseClick, "pause").gameObject;

        var screens = canvas.AddComponent<GameScreens>();
        screens.waitingScreen = waiting;
        screens.pauseScreen = pause;
        screens.mapScreen = map;
        screens.scoreGameScreen = scoreScreen;
        screens.endGameScreen = endScreen;
        screens.quitPauseButtonScreen = quit;
        // The end background starts inactive and carries an Image.
        screens.endBgGo = Obj("EndBg", t, false);
        screens.endBg = screens.endBgGo.AddComponent<Image>();
        // The game screens get the same options prefab that the menu instantiates.
        screens.optionsScreenPrefab = Menu.OptionsPrefab();
    }
}
