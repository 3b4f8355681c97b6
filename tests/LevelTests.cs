using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : HostTest
{
    static ScoreManager Score => ScoreManager.Instance;
    static OdiumBase Player => OdiumBase.Instance;
    /// <summary>
    /// Picks the first live component of type T whose object has this exact name. First throws if
    /// none matches, which fails the test at the lookup rather than at a later null.
    /// </summary>
    static T Get<T>(string name) where T : Component => Object.FindObjectsOfType<T>().First(c => c.name == name);

    /// <summary>
    /// Loads the scene and waits 1.5 s, which must reach Waiting. The press on 4 and one more
    /// second must then reach Playing, so a stalled start-up fails here rather than in the test
    /// body.
    /// </summary>
    void Play(string scene = "Level1", bool earlyPress = false)
    {
        Load(scene);
        // A start press before the start-up reset has run must not leave the level stuck.
        if (earlyPress) Do("wait 0.2", "press 4");
        Do("wait 1.5");
        Assert.Equal(Game.State.Waiting, Game.state);
        Do("press 4", "wait 1");
        Assert.Equal(Game.State.Playing, Game.state);
    }

    /// <summary>
    /// Reads save.json straight from disk under dataPath, so the check covers what was actually
    /// written, not only in-memory data. First throws if the file has no entry with that level
    /// name.
    /// </summary>
    JObject SavedLevel(string name) =>
        (JObject)JObject.Parse(File.ReadAllText(Path.Combine(dataPath, "save.json")))["levelSaveData"].First(l => (string)l["levelName"] == name);

    [Fact]
    public void PlayMovesToTheMusicSteersAndScores()
    {
        Play(earlyPress: true);
        var music = MusicSource.Instance.audioSource;
        // Speed is measured against the music clock, not wall time, so it is world units per
        // second of music. For example, 21 units covered while the music advances 1.0 s gives 21,
        // which is inside 19 to 23.
        float x0 = Player.transform.position.x, t0 = music.time;
        Do("wait 1");
        float speed = (Player.transform.position.x - x0) / (music.time - t0);
        Assert.InRange(speed, 19f, 23f);
        // The music's time must stay within 0.1 s of the player's last fixed-step time, so
        // movement and music run on one clock.
        Assert.InRange(music.time, Player.control.LastFixedTime - 0.1f, Player.control.LastFixedTime + 0.1f);

        // Holding 4 for 1.5 s must raise the vertical velocity by more than 5 over the falling
        // value sampled before the hold.
        float yFalling = Player.GetComponent<Rigidbody2D>().velocity.y;
        Do("hold 4", "wait 1.5");
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > yFalling + 5);
        Do("release 4");
        float score = Score.Score;
        Do("wait 1");
        // Untouched for a second the multiplier has grown, so a second brings more than 100 points.
        Assert.InRange(Score.Score - score, 250f, 410f);
        // The displayed score may lag the real one by up to 10 points but never exceed it.
        Assert.InRange(float.Parse(Get<TextMesh>("ScoreDisplay").text), Score.Score - 10, Score.Score);
        Assert.True(Get<Transform>("ProgressMarker").localPosition.x > -200);
    }

    [Fact]
    public void CoinsSecretsAndCheckpointAreKept()
    {
        Play();
        // A coin and a secret together must be worth 200 to 400 points. Entering the same coin a
        // second time must not count it again.
        Do("enter Coin1", "enter Secret1");
        Assert.Equal(1, Score.CollectedCoins);
        Assert.Equal(1, Score.CollectedSecrets);
        Assert.InRange(Score.Score, 200, 400);
        Do("enter Coin1");
        Assert.Equal(1, Score.CollectedCoins);

        Do("enter Checkpoint");
        // The checkpoint stores the music time that maps to world x 200. The 9 to 10.5 s range
        // agrees with the measured speed: 200 units at 21 units per second is about 9.5 s.
        float expected = MusicSource.Instance.GetMusicTimeFromWorldPosition(200);
        Assert.Equal(expected, Player.checkpointTime);
        Assert.InRange(expected, 9f, 10.5f);
        Assert.InRange(Player.checkpointScore, Score.Score - 10, Score.Score);
        Assert.Equal(1, Player.checkpointCoins);
        Assert.Equal(new[] { true }, Player.checkpointSecrets);
    }

    [Fact]
    public void DeathSavesStatsAndRestartsAtTheCheckpoint()
    {
        Play();
        Do("enter Coin1", "enter Checkpoint");
        float checkpointScore = Score.Score;
        // Two coins are taken after the checkpoint and then the spikes are hit. That death must be
        // saved to the level's record as deaths 1 and to the Steam stat.
        Do("enter Coin2", "enter Coin3", "hit Spikes");
        Assert.Equal(Game.State.Dead, Game.state);
        Assert.Equal(1, (int)SavedLevel("Level1")["deaths"]);
        Assert.True(SteamProvider.Instance.Client.Stats.Values["deaths"] == 1);
        Assert.True(Player.deathFx.gameObject.activeSelf);

        Do("wait 2.5");
        Assert.Equal(Game.State.Playing, Game.state);
        // Respawn must land just past the checkpoint at x 200, and the score must be back near its
        // value at the checkpoint.
        Assert.InRange(Player.transform.position.x, 200, 215);
        Assert.InRange(Score.Score, checkpointScore, checkpointScore + 200);
        // Coins before the checkpoint stay taken; the one after it comes back.
        Assert.Equal(1, Score.CollectedCoins);
        Assert.False(Get<Transform>("Coin2").GetChild(0).gameObject.activeSelf);
        Assert.True(Get<Transform>("Coin3").GetChild(0).gameObject.activeSelf);
        // The music rewinds to the checkpoint time, allowing 0.5 s before it and 1.5 s of play
        // after it.
        Assert.InRange(MusicSource.Instance.audioSource.time, Player.checkpointTime - 0.5f, Player.checkpointTime + 1.5f);

        // Retry from the pause menu restarts the whole level, not the checkpoint: x near 0, score
        // under 250 and no coins.
        Do("press 9", "wait 0.3", "click RetryButton", "wait 2");
        Assert.InRange(Player.transform.position.x, 0, 30);
        Assert.InRange(Score.Score, 0, 250);
        Assert.Equal(0, Score.CollectedCoins);
    }

    [Fact]
    public void TrapsForcesAndControlsAct()
    {
        Play();
        Assert.Equal("Triggers", Get<TrapTrigger>("SpikeTrapTrigger").transform.parent.name);
        var timed = Get<Trap>("TimedTrap");
        // The timed trap's animator moves from Start to Trigger on its own within 2.5 s, with no
        // contact from the player.
        Assert.Equal("Start", timed.animator.state);
        Do("wait 2.5");
        Assert.Equal("Trigger", timed.animator.state);
        var spike = Get<SpikeTrap>("SpikeTrap");
        Do("enter SpikeTrapTrigger", "wait 0.5");
        Assert.True(spike.projectile.transform.position.y < -15);

        Do("enter BazookaTrigger", "wait 0.3");
        var rocket = Object.FindObjectOfType<StraightProjectile>();
        Assert.True(rocket.theProjectile.transform.position.x > 81);

        var boulder = Get<Rigidbody2D>("Boulder");
        float fallSpeed = boulder.velocity.y;
        Do("enter CatapultTrapTrigger", "wait 0.2");
        Assert.True(boulder.velocity.y > fallSpeed + 5);

        Do("enter MineTrapTrigger", "wait 0.2");
        var mine = Object.FindObjectsOfType<OnCollisionExplosion>().First(m => m.name == "Mine(Clone)");
        Assert.True(mine.transform.position.x < 170);
        // Engine.Contact delivers OnCollisionEnter2D between the spawned mine clone and the floor;
        // the explosion must hide the bomb body.
        Engine.Contact(mine.gameObject, Get<Transform>("Floor").gameObject, "OnCollisionEnter2D");
        Assert.False(mine.bombBody.activeSelf);

        Do("enter InverseControl");
        // Inverse control flips both the control speed scale and the 2D gravity to negative and
        // positive respectively.
        Assert.True(Player.control.ctrlSpeedScale < 0);
        Assert.True(Physics2D.gravity.y > 0);
        var lowPass = Object.FindObjectOfType<AudioLowPassFilter>();
        Do("enter Waterfall");
        // Inside the waterfall the total of forces is 8 and the low-pass filter is on. Leaving it
        // brings both back to 0 and off, so exit must undo exactly what enter did.
        Assert.Equal(8, Player.control.totalForces);
        Assert.True(lowPass.enabled);
        Assert.Single(Object.FindObjectsOfType<TemporaryObject>(), o => o.name == "Splash(Clone)");
        // Only a blue level shows the waterfall splash.
        Assert.False(Player.GetComponentInChildren<UnderWater>().waterfallSplash.activeSelf);
        Do("exit Waterfall");
        Assert.Equal(0, Player.control.totalForces);
        Assert.False(lowPass.enabled);

        Do("enter PortalTrapTrigger", "wait 0.1");
        Assert.InRange(Player.transform.position.x, 160, 165);

        Do("enter CaveToggle");
        Assert.True(Get<CaveSystem>("Cave").active);

        // Placing the player directly and running a single Engine.Step lets position-based zones
        // act without waiting. The precision-0 overload of Assert.Equal rounds both values to
        // whole numbers, so 29.6 would pass as 30.
        Player.transform.position = new Vector3(301, 0, 0);
        Engine.Step();
        Assert.Equal(30, Player.control.hSpeed, 0);

        // After a restart the blasted bomb waits in place, a trap with no animator fires again,
        // and a checkpoint with no animator or resume sound resets too.
        var bomb = Get<OnCollisionExplosion>("Bomb");
        Engine.Contact(bomb.gameObject, Get<Transform>("Floor").gameObject, "OnCollisionEnter2D");
        Get<Trap>("CatapultTrap").animator = null;
        var checkpoint = Get<Checkpoint>("Checkpoint");
        (checkpoint.animator, checkpoint.resumeSound) = (null, null);
        Do("wait 0.3", "hit Spikes", "wait 2.5");
        Assert.Equal(Game.State.Playing, Game.state);
        // The blasted bomb must stand exactly at its start position (190, 5, 0) after the restart,
        // with no drift.
        Assert.Equal(new Vector3(190, 5, 0), bomb.transform.position);
        fallSpeed = boulder.velocity.y;
        Do("enter CatapultTrapTrigger", "wait 0.2");
        Assert.True(boulder.velocity.y > fallSpeed + 5);
    }

    [Fact]
    public void LasersProximityAndRailReachThePlayer()
    {
        Play();
        Assert.False(Get<Collider2D>("ProximityCollider").enabled);
        // The proximity collider starts disabled and is enabled once the player stands at x 302,
        // after one step.
        Player.transform.position = new Vector3(302, 0, 0);
        Engine.Step();
        Assert.True(Get<Collider2D>("ProximityCollider").enabled);

        // The rail's slope is 0.5 at x 350 and flat at x 370, so the camera test below runs on a
        // rising section.
        Assert.Equal(0.5f, LevelRail.Instance.GetSlope(new Vector2(350, 0)));
        Assert.Equal(0f, LevelRail.Instance.GetSlope(new Vector2(370, 0)));
        Player.transform.position = new Vector3(345, 0, 0);
        Do("wait 0.5");
        var rail = Object.FindObjectOfType<CameraSmoothFollowRail>();
        // The rail camera trails the player: its x lies between 300 and the player's x, and its
        // rotation is tilted by the slope.
        Assert.InRange(rail.transform.position.x, 300, Player.transform.position.x);
        Assert.True(rail.transform.rotation.z > 0.05f);

        // The damaging laser stands upright at x 280.
        Player.transform.position = new Vector3(280, 3, 0);
        Engine.Step();
        Assert.Equal(Game.State.Dead, Game.state);
    }

    [Fact]
    public void PauseShowsThisRunAndResumesAfterTheCountdown()
    {
        Play();
        Do("enter Coin1", "press 9", "wait 0.5");
        Assert.Equal(Game.State.Paused, Game.state);
        // Pausing stops both time scale and music pitch, so the music cannot run ahead of the
        // frozen level.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, MusicSource.Instance.audioSource.pitch);
        // RunCoins shows the coin taken in this run and MaxCoins the level's three coins.
        Assert.Equal("1", Get<TMPro.TextMeshProUGUI>("RunCoins").text);
        Assert.Equal("3", Get<TMPro.TextMeshProUGUI>("MaxCoins").text);
        float x = Player.transform.position.x;
        Do("wait 1");
        Assert.Equal(x, Player.transform.position.x);

        Do("click PauseOptionsButton", "wait 0.5");
        Assert.True(Get<CanvasGroup>("Options(Clone)").interactable);
        Do("click OptionsSave", "wait 0.5");
        Assert.True(Get<UnityEngine.UI.Button>("ResumeButton").IsInteractable());
        Do("click PauseOptionsButton", "wait 0.5", "press UICancel", "wait 0.5");

        // Pressing 9 while paused starts a countdown: one second later the game is still Paused,
        // and after the next second it plays again with the music pitch back at 1.
        Do("press 9", "wait 1");
        Assert.Equal(Game.State.Paused, Game.state);
        Do("wait 1");
        Assert.Equal(Game.State.Playing, Game.state);
        Assert.Equal(1, MusicSource.Instance.audioSource.pitch);
        Assert.True(Player.transform.position.x > x);

        // Leaving through the menu button must load Menu2D and restore a time scale of 1, since
        // the pause set it to 0.
        Do("press 9", "wait 0.3", "click MenuButton", "wait 1");
        Assert.Equal("Menu2D", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }
}

public class FinishTests : HostTest
{
    static ScoreManager Score => ScoreManager.Instance;
    static OdiumBase Player => OdiumBase.Instance;

    /// <summary>
    /// Reaching the level end and then the end portal, with the waits, must end in EndGame.
    /// </summary>
    void Finish()
    {
        Do("enter LevelEnd", "wait 0.5", "enter EndPortal", "wait 1");
        Assert.Equal(Game.State.EndGame, Game.state);
    }

    [Fact]
    public void FinishingSavesTalliesUnlocksAndGoesOn()
    {
        // Written before Load so the game starts from this save. Level1 holds a click efficiency
        // of 0.5 and one uncollected secret, and armor skins 0 and 2 are already unlocked.
        File.WriteAllText(Path.Combine(dataPath, "save.json"), "{\"levelSaveData\":[{\"levelName\":\"Level1\",\"clickEfficiency\":0.5,\"collectedSecrets\":[false]}],\"unlockedArmorSkins\":[0,2],\"newUnlockedArmorSkins\":[],"
            + "\"unlockedTrailSkins\":[0],\"newUnlockedTrailSkins\":[],\"unlockedCinematics\":[]}");
        Load("Level1");
        Do("wait 1.5", "press 4", "wait 1", "enter Coin1", "enter Coin2", "enter Coin3", "enter Secret1");
        // The score is set outright so the saved highscore and the end card can be compared
        // exactly with 3000.
        Score.Score = 3000;
        Finish();
        var record = DataProvider.Instance.playerDb.saveGame.GetLevelData("Level1");
        Assert.Equal((1, 3, 3000f), (record.passes, record.maxCoinsCollected, record.highscore));
        Assert.Equal(new[] { true }, record.collectedSecrets);
        Assert.True(record.timePlayed > 0);
        // A run without taps keeps the best efficiency so far.
        Assert.Equal(0.5f, record.clickEfficiency);
        var steam = SteamProvider.Instance.Client;
        // Superset requires the unlocked achievements to contain all six names; others may be
        // present too.
        Assert.Superset(new System.Collections.Generic.HashSet<string> { "perfectrun", "greedisgood", "secretkeeper", "scored", "hellodarkness", "firstlight" }, steam.Achievements.Unlocked);
        Assert.True(steam.Stats.Values.ContainsKey("playtime"));
        // Every coin and secret unlocks the level's skins, and every goal its nightmare.
        Assert.True(Player.UnlockedSkin);
        Assert.True(Player.UnlockedNightmare);
        Assert.Contains(1, DataProvider.Instance.playerDb.saveGame.unlockedArmorSkins);
        // That was the last armor left.
        Assert.Contains("fashion", steam.Achievements.Unlocked);
        Assert.Contains(1, DataProvider.Instance.playerDb.saveGame.newUnlockedTrailSkins);

        Do("wait 8");
        Assert.Equal(3000, Score.Score);
        var card = GameScreens.Instance.endGameScreen.levelCard;
        // After the 8-second wait, the end card shows three coins, one secret and 3000, and the
        // coin icon is fully opaque.
        Assert.Equal(("3", "1", "3000"), (card.coinsTxt.text, card.secretsTxt.text, card.scoreTxt.text));
        Assert.Equal(1f, card.coinsIcon.alpha);
        Assert.True(GameScreens.Instance.endGameScreen.powerAnim.activeSelf);
        // The level's leaderboard must have received 3000 as its latest score.
        Assert.Equal(3000, steam.Leaderboards["Level1"].Scores.Last());

        Do("click ContinueButton", "wait 1");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheLastLevelLeadsToTheCredits()
    {
        Load("Boss");
        Do("wait 1.5", "press 4", "wait 1");
        Finish();
        Do("wait 1", "click ContinueButton", "wait 1");
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BossCinematicFreezesTimeAndEndsTheLevel()
    {
        Load("Boss");
        Do("wait 1.5", "press 4", "wait 1", "enter Cinematic");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(1, DataProvider.Instance.playerDb.saveGame.unlockedCinematics);
        // A press right after entering the cinematic does not end it, and time stays frozen. After
        // 1.2 s a press ends it, restores time scale 1 and closes the level.
        Do("press 4");
        Assert.Equal(0, Time.timeScale);
        Do("wait 1.2", "press 4", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Game.State.EndGame, Game.state);
        Assert.True(GameScreens.Instance.endBgGo.activeSelf);
        Assert.Equal("Awakening_end", GameScreens.Instance.endBg.sprite.name);
    }

    [Fact]
    public void LevelCinematicPlaysThroughAndResumes()
    {
        Load("Level1");
        Do("wait 1.5", "press 4", "wait 1", "enter Cinematic");
        // The player's x must not change during two seconds of the level cinematic. By 3.5 s the
        // game must be playing again at normal time.
        float x = Player.transform.position.x;
        Do("wait 2");
        Assert.Equal(x, Player.transform.position.x);
        Do("wait 1.5");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Game.State.Playing, Game.state);
    }

    [Fact]
    public void NightmareRemovesPickupsAndKeepsItsOwnRecords()
    {
        Load("Menu2D");
        // Nightmare is switched on from the menu before Level1 loads, and three frames let the
        // level's setup run. Coins, secrets and every checkpoint but the start one must then be
        // gone.
        DataProvider.Instance.persistentData.nightmare = true;
        SceneManager.LoadScene("Level1");
        Engine.Frames(3);
        Assert.Empty(Object.FindObjectsOfType<Coin>());
        Assert.Empty(Object.FindObjectsOfType<Secret>());
        Assert.DoesNotContain(Object.FindObjectsOfType<Checkpoint>(), c => !(c is StartCheckpoint));
        Assert.Contains(Object.FindObjectsOfType<GameObject>(), g => g.name == "NightmareOnly");
        Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), g => g.name == "NormalOnly");
        Assert.Equal(PredefinedColor.Nightmare, Object.FindObjectOfType<SetMatsColor>().color);
        Do("wait 1.5", "press 4", "wait 1");
        Finish();
        var save = DataProvider.Instance.playerDb.saveGame;
        // A nightmare pass is saved under Level1_nm. The normal Level1 record keeps 0 passes.
        Assert.Equal(1, save.levelSaveData.Single(r => r.levelName == "Level1_nm").passes);
        Assert.Equal(0, save.GetLevelData("Level1", false).passes);
        Assert.Equal(1f, save.TotalNightmaresPassed);
    }

    [Fact]
    public void VisualsFollowAndAnimate()
    {
        Load("Level1");
        var cam = Object.FindObjectOfType<CameraSmoothFollow>();
        var follower = Object.FindObjectsOfType<FollowOdium>().Single();
        var spinner = Object.FindObjectOfType<Odium.Common.RotateSelf>();
        var sprite = Object.FindObjectOfType<SpriteAnimation>();
        var wobbler = Object.FindObjectsOfType<ScaleWobble>().Single(w => w.name == "Wobbler");
        Assert.True(wobbler.enabled);
        // A wiggle whose renderer is on a child still wiggles.
        var wiggle = new GameObject("ChildWiggle").AddComponent<Wiggle>();
        wiggle.intensity = wiggle.movementSpeeds = Vector3.one;
        // The sprite renderer sits on a child of the wiggle's object, not on the wiggle's own
        // object.
        new GameObject("WiggleSprite").AddComponent<SpriteRenderer>().transform.SetParent(wiggle.transform);
        Do("wait 1.5", "press 4", "wait 2");
        Assert.NotEqual(Vector3.zero, wiggle.transform.localPosition);
        // The follow camera stays behind the player by at most 10 units.
        Assert.InRange(cam.transform.position.x, Player.transform.position.x - 10, Player.transform.position.x);
        Assert.True(follower.transform.position.x > 5);
        Assert.NotEqual(Quaternion.identity.z, spinner.transform.rotation.z);
        Assert.Contains(sprite.spriteRenderer.sprite.name, new[] { "frame1", "frame2" });
        var shake = CameraShake.Instance;
        // After the boop the camera is displaced within 0.1 s and is back at its start local
        // position 0.6 s after the boop.
        shake.Boop(1, 0.5f, 0);
        Do("wait 0.1");
        Assert.NotEqual(shake.startLocalPos, shake.transform.localPosition);
        Do("wait 0.5");
        Assert.Equal(shake.startLocalPos, shake.transform.localPosition);
        // A chunk far out of view keeps its wobble switched off.
        Assert.False(Object.FindObjectsOfType<ScaleWobble>().Single(w => w.name == "ChunkWobble").enabled);
        // Left behind the camera, the wobble stops.
        Assert.False(wobbler.enabled);
        // Untouched, the multiplier charges up and the player glows.
        Do("wait 2");
        Assert.True(Player.GetComponentInChildren<OdiumChargedFx>().fx.activeSelf);
        Object.FindObjectOfType<SetMatsColor>().ChangeColorSmooth(PredefinedColor.Blue, 0.5f);
        // The wait of 0.6 s outlasts the 0.5 s colour change, so the background must show the
        // final blue colour exactly.
        Do("wait 0.6");
        Assert.Equal(DataProvider.Instance.colorDb.GetPredefinedColor(PredefinedColor.Blue, "CamBackground"), Camera.main.backgroundColor);
        var warning = Object.FindObjectOfType<WarningMinimap>();
        var size = warning.GetComponent<RectTransform>().sizeDelta;
        // Moving the player to x 260 must change the warning minimap's size within 0.1 s.
        Player.transform.position = new Vector3(260, 0, 0);
        Do("wait 0.1");
        Assert.NotEqual(size, warning.GetComponent<RectTransform>().sizeDelta);
        Do("hit Spikes");
        Assert.True(GameScreens.Instance.mapScreen.deathMarker.gameObject.activeSelf);
    }
}

public class BossTests : HostTest
{
    [Fact]
    public void BossPiecesActOnTimeAndContact()
    {
        Load("Boss");
        var boss = Object.FindObjectOfType<SadBoss>();
        Assert.Equal(DataProvider.Instance.colorDb.GetPredefinedColor(PredefinedColor.Sad, "Level"), boss.eye.material.color);
        Do("wait 1.5", "press 4", "wait 2");
        var bossTrap = Object.FindObjectOfType<BossTrap>();
        Assert.True(bossTrap.animator.values.ContainsKey("Trigger"));
        // The boss follows the player's x. Precision 1 rounds both values to one decimal place, so
        // 100.04 and 100.0 both count as 100.0.
        Assert.Equal(OdiumBase.Instance.transform.position.x, boss.transform.position.x, 1);
        boss.EyeOn();
        Do("wait 1.1");
        Assert.Equal(Color.red, boss.eye.material.color);

        var gate = Object.FindObjectOfType<FearBossGate>();
        // The first entry into the gate trigger sets no Blend value on its animator; only the
        // second does.
        Do("enter BossGate");
        Assert.False(gate.GetComponent<Animator>().values.ContainsKey("Blend"));
        Do("enter BossGate");
        Assert.True(gate.GetComponent<Animator>().values.ContainsKey("Blend"));

        // Entering the weapons trigger must add exactly one straight projectile to those already
        // live.
        int rockets = Object.FindObjectsOfType<StraightProjectile>().Length;
        Do("enter BossWeaponsTrigger", "wait 0.1");
        Assert.Equal(rockets + 1, Object.FindObjectsOfType<StraightProjectile>().Length);

        Assert.Equal(Barrier.colors[1], Object.FindObjectOfType<Barrier>().GetComponent<ParticleSystem>().startColor);
    }
}
