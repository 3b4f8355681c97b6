// The host's level scene: one builder makes any level from its LevelData (player, music and its curves, coins,
// secrets, a checkpoint, hazards, traps, forces and the level end), with the in-level screens wired as a scene would.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using static Build;

public static class Level
{
    public const float Length = 400f;

    public static void Build(string scene)
    {
        var db = Resources.Load<LevelDB>("LevelDB");
        var skins = Resources.Load<SkinDB>("SkinDB");
        int idx = db.GetLevelIdx(scene);
        var level = db.levels[idx];
        Menu.Common();

        Add<GameInitializator>("GameInitializator");
        Add<SetMatsColor>("MatsColor").color = level.bgColor;

        var musicGo = Obj("Music");
        musicGo.AddComponent<AudioSource>();
        var events = musicGo.AddComponent<AudioEvents>();
        events.curveNames = new[] { "Speed", "ControlSpeed", "CameraZoom" };
        events.curves = new[] { Curve(0, 1, 60, 1.2f), Curve(0, 1), Curve(0, 1) };
        musicGo.AddComponent<AudioLowPassFilter>().enabled = false;
        var music = musicGo.AddComponent<MusicSource>();
        music.coinsSkinUnlock = new SkinUnlock { skinType = SkinType.Armor, skinIdx = (idx + 1) % skins.armors.Length };
        music.secretsSkinUnlock = new SkinUnlock { skinType = SkinType.Trail, skinIdx = (idx + 1) % skins.trails.Length };

        var score = Add<ScoreManager>("ScoreManager");
        Add<TrapActivator>("TrapActivator");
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
        var animator = player.AddComponent<Animator>();
        var particles = player.AddComponent<ParticleSystem>();
        var partsGo = Obj("Parts", player.transform);
        var parts = partsGo.AddComponent<SetOdiumParts>();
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
        var deathGo = Obj("DeathFx", player.transform, false);
        deathGo.AddComponent<ParticleSystem>();
        odium.deathFx = deathGo.AddComponent<AssemblyCSharp.DeathFx>();
        odium.deathObject = deathGo;
        var charged = Add<OdiumChargedFx>("ChargedFx", player.transform);
        charged.fx = Obj("ChargedGlow", charged.transform, false);
        var water = Add<UnderWater>("UnderWater", player.transform);
        water.particleSystem = water.gameObject.AddComponent<ParticleSystem>();
        water.splashPrefab = Engine.Prefab("Splash", s => s.AddComponent<TemporaryObject>());
        water.waterfallSplash = Obj("WaterfallSplash", water.transform, false);
        follow.followTransform = player.transform;

        // Start portal, pickups, checkpoint
        var startGo = Obj("StartPortal");
        startGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var start = startGo.AddComponent<StartCheckpoint>();
        start.animator = startGo.AddComponent<Animator>();
        start.animator.AddEvent("BegginingPortal", 0.5f, "TrueCheckpointResume");
        start.animator.AddEvent("TriggerLoad", 0.5f, "TrueCheckpointResume");
        start.pickupSound = startGo.AddComponent<AudioSource>();
        start.resumeSound = start.pickupSound;
        for (int i = 0; i < level.numCoins; i++)
        {
            var coinGo = Obj("Coin" + (i + 1));
            coinGo.transform.position = new Vector3(40 + i * 40, 0, 0);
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
        spikes.tag = "Deadly";
        spikes.transform.position = new Vector3(Length * 0.75f, -8, 0);
        spikes.AddComponent<BoxCollider2D>();
        var traps = Obj("Traps");
        Obj("Triggers", traps.transform);
        var crusherGo = Obj("Crusher", traps.transform);
        crusherGo.transform.position = new Vector3(100, 0, 0);
        var crusher = crusherGo.AddComponent<Trap>();
        crusher.animator = crusherGo.AddComponent<Animator>();
        crusher.timeActivated = 5;
        var trigger = Obj("CrusherTrigger", crusherGo.transform);
        trigger.AddComponent<BoxCollider2D>();
        trigger.AddComponent<TrapTrigger>();
        var inverse = Obj("InverseControl");
        inverse.transform.position = new Vector3(150, 0, 0);
        inverse.AddComponent<BoxCollider2D>().isTrigger = true;
        inverse.AddComponent<InverseControlTrap>();
        var fall = Obj("Waterfall");
        fall.tag = "Water";
        fall.transform.position = new Vector3(250, 0, 0);
        fall.AddComponent<BoxCollider2D>().isTrigger = true;
        fall.AddComponent<WaterfallInfluence>();
        var speed = Add<SpeedSetter>("SpeedSetter");
        speed.transform.position = new Vector3(300, 0, 0);
        speed.newSpeed = 30;

        // Level end and its portal
        var endGo = Obj("LevelEnd");
        endGo.transform.position = new Vector3(Length, 0, 0);
        endGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var end = endGo.AddComponent<LevelEnd>();
        end.checkpointAnimator = endGo.AddComponent<Animator>();
        end.audioSource = endGo.AddComponent<AudioSource>();
        end.disappearDelay = 0.3f;
        end.endGameDelay = 0.5f;
        var portalGo = Obj("EndPortal");
        portalGo.transform.position = new Vector3(Length + 10, 0, 0);
        portalGo.AddComponent<BoxCollider2D>().isTrigger = true;
        var portal = portalGo.AddComponent<EndPortal>();
        portal.animator = portalGo.AddComponent<Animator>();
        portal.DestroyOnPick = false;
        end.portalPosition = portalGo.transform;
    }

    static void Screens(LevelData level)
    {
        var canvas = Obj("GameCanvas");
        var common = canvas.AddComponent<CommonScreen>();
        var t = canvas.transform;

        var waitingGo = Obj("WaitingScreen", t);
        var waiting = waitingGo.AddComponent<WaitingGameScreen>();
        waiting.canvasGroup = Group(waitingGo, 0);
        Translated("TapToStart", waitingGo.transform, "tap_to_start");

        var pauseGo = Obj("PauseScreen", t);
        var pause = pauseGo.AddComponent<PausedScreen>();
        pause.canvasGroup = Group(pauseGo, 0, false);
        pause.countdownAnimator = Add<Animator>("Countdown", pauseGo.transform);
        pause.pausedAudio = pauseGo.AddComponent<AudioSource>();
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
        collect.coinsIcon = Group(Obj("CoinsGoal", collectGo.transform));
        collect.scoreIcon = Group(Obj("ScoreGoal", collectGo.transform));
        collect.secretsIcon = Group(Obj("SecretsGoal", collectGo.transform));
        pause.score = collect;

        var mapGo = Obj("MapScreen", t);
        var map = mapGo.AddComponent<MapGameScreen>();
        var marker = Obj("ProgressMarker", mapGo.transform);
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
        endScreen.levelCard = Object.Instantiate(Menu.LevelCardPrefab(), endGo.transform, false).GetComponent<LevelCard>();
        endScreen.levelCard.name = "EndCard";
        endScreen.powerAnim = Obj("PowerAnim", endGo.transform, false);
        endScreen.continueButton = Button("ContinueButton", endGo.transform, common.NextLevel, "continue").gameObject;
        endScreen.retryButton = Button("EndRetryButton", endGo.transform, common.Retry, "retry").gameObject;
        Button("EndMenuButton", endGo.transform, common.MainMenu, "main_menu");
        endScreen.scoreAppearance = endScreen.appearingScoreAudio = endScreen.countAudio = endScreen.blastAudio = endScreen.finalScoreAudio = endGo.AddComponent<AudioSource>();
        endScreen.themeMusic = endGo.AddComponent<AudioSource>();
        endScreen.themeMusic.clip = level.music;
        var overlay = Screen<UnlockOverlay>("UnlockOverlay", endGo.transform);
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
        quit.pauseButton = Button("PauseButton", quitGo.transform, quit.PauseClick, "pause").gameObject;

        var screens = canvas.AddComponent<GameScreens>();
        screens.waitingScreen = waiting;
        screens.pauseScreen = pause;
        screens.mapScreen = map;
        screens.scoreGameScreen = scoreScreen;
        screens.endGameScreen = endScreen;
        screens.quitPauseButtonScreen = quit;
        screens.endBgGo = Obj("EndBg", t, false);
        screens.endBg = screens.endBgGo.AddComponent<Image>();
        screens.optionsScreenPrefab = Menu.OptionsPrefab();
    }
}
