/*
 * Drives the player object through a level: spawning, playing, dying, restarting from the last
 * checkpoint and finishing. Awake registers the singleton and records the start position and
 * color, and Start loads the level's save record and calls Restart(false), which leaves the player
 * waiting. StartPlaying hands off to the current checkpoint or, when there is none, to
 * RealResumeCo, which enables control and physics. A hostile hit calls Death, which records stats
 * and calls Restart(true); RestartGameCo resets every Resettable and places this one at the
 * checkpoint stored by SetCheckpoint. EndLevel merges the run into the save record and unlocks
 * achievements.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;

public class OdiumBase: Resettable 
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so after the scene unloads Instance is null rather
	/// than a destroyed object.
	/// </summary>
	static OdiumBase _instance;
	public static OdiumBase Instance{
		get {return _instance;}
	}

    public GameObject deathObject;
    public ScoreManager scoreManager;
    public ObjectPlacer coins;
    public SetOdiumParts setOdiumParts;
    public GameObject odiumPartsContainer;
    public float spawnShakeAmount;
    public float spawnShakeDuration;
    public DeathFx deathFx;

    [HideInInspector] public Control control;
    [HideInInspector] protected Vector3 originalPos;
    [HideInInspector] protected Quaternion originalRot;
    private bool isGodMode = false;

    public CameraSmoothFollow cameraFollow;

    public ParticleSystem particles;
    ParticleSystem.EmissionModule particlesEmission;
    /// <summary>
    /// Time.time at the last RealResumeCo; Death and EndLevel add the time passed since then to the
    /// level's timePlayed.
    /// </summary>
    float startTime = 0f;

    public float checkpointTime;
    public float checkpointScore;
    public int checkpointCoins;
    /// <summary>
    /// One flag per level secret, as of the last checkpoint or as loaded from the save.
    /// </summary>
    public bool[] checkpointSecrets;
    public PredefinedColor checkpointColor;
    public PredefinedColor startColor;

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset; it only fills
    /// references that are still empty.
    /// </summary>
    void Reset()
    {
        if (!cameraFollow)
        {
            cameraFollow = FindObjectOfType<CameraSmoothFollow>();
        }
        if (!scoreManager)
        {
            scoreManager = FindObjectOfType<ScoreManager>();
        }
    }

    void Awake()
    {
        _instance = this;
        animator = GetComponent<Animator>();
        checkpoint = FindObjectOfType<StartCheckpoint>();
        rigidbody = GetComponent<Rigidbody2D>();
        // SetMatsColor must exist in the scene, because its color is read next as both the start
        // and the checkpoint color.
        setMatsColor = FindObjectOfType<SetMatsColor>();
        
        startColor = setMatsColor.color;
        checkpointColor = startColor;
        
        // Kept apart from checkpointPosition so that ResetToBeginning can return here after
        // checkpoints have moved the spawn point.
        startCheckpointPosition = transform.position;
        checkpointPosition = transform.position;
        
        checkpointTime = 0;

        setOdiumParts.SetSavedParts();

        // The parts stay hidden until RealResumeCo shows them at spawn.
        odiumPartsContainer.SetActive(false);
    }

    void OnDestroy()
    {
        _instance = null;
    }

    /// <summary>
    /// Copy of the level record taken at each restart, before the next run changes levelSaveData.
    /// </summary>
    public SaveLevelData startLevelSaveData { get; private set; }

    // Use this for initialization
    void Start () {
        particlesEmission = particles.emission;
        
        levelSaveData = DataProvider.Instance.playerDb.saveGame.GetLevelData(SceneManager.GetActiveScene().name, true);

        checkpointSecrets = new bool[GameInitializator.Instance.levelData.numSecrets];
        if(GameInitializator.Instance.levelSave.collectedSecrets != null)
        {
            // Cloned so that later checkpoint changes do not write into the save record's array.
            checkpointSecrets = (bool[])GameInitializator.Instance.levelSave.collectedSecrets.Clone();
        }

        // A saved array shorter than the level's secret count is dropped: 2 saved flags for a
        // 3-secret level give three false flags. A longer array is kept as loaded.
        if(checkpointSecrets.Length < GameInitializator.Instance.levelData.numSecrets)
        {
            checkpointSecrets = new bool[GameInitializator.Instance.levelData.numSecrets];
        }
        control = GetComponent<Control>();

        originalPos = transform.position;
        originalRot = transform.rotation;

        Game.state = Game.State.Waiting;
        // With false, the restart shows no shutter-out and does not call StartPlaying, so the
        // player stays in Waiting until something else calls StartPlaying.
        Restart(false);
        animator.Play("Blink");

        // Restart's coroutine yields before doing any work, so collider is set before the reset
        // code runs.
        collider = GetComponent<Collider2D>();
    }

    

    /// <summary>
    /// Spawning is set first; if a checkpoint is stored, resuming is left to it, otherwise
    /// RealResume starts play.
    /// </summary>
    public void StartPlaying()
    {
        Game.state = Game.State.Spawning;

        if(checkpoint != null)
        {
            checkpoint.ResumeFromCheckpoint();
        }
        else
        {
            RealResume();
        }
    }

    public void RealResume()
    {
        StartCoroutine(RealResumeCo());
    }

    public IEnumerator RealResumeCo()
    {
        // Waits for the next physics step before the body becomes non-kinematic and the collider
        // and control come on.
        yield return  new WaitForFixedUpdate();
        control.enabled = true;
        rigidbody.isKinematic = false;
        collider.enabled = true;
        Game.state = Game.State.Playing;
        GameScreens.Instance.Change(ScreenType.Playing);
        particlesEmission.enabled = true;
        odiumPartsContainer.SetActive(true);
        
        control.SmoothPortalExit(true);
        startTime = Time.time;
    }

    void Update()
    {
    
        // Rewired button 9 of player 0 requests a pause; Pause itself ignores the states in which
        // pausing is not allowed.
        if(ReInput.players.GetPlayer(0).GetButtonDown(9))
        {
            
            Pause();

        }

    }

    public float deadSmoothness = 1f;

    /// <summary>
    /// c is null for trigger and particle deaths, so the train achievement can only come from a
    /// collision.
    /// </summary>
    void Death(Collision2D c)
    {
        sessionDeaths++;
        levelSaveData.deaths++;
        levelSaveData.timePlayed += Time.time - startTime;
        if(c != null && c.collider.gameObject.CompareTag("Train"))
        {
            UnifiedCloud.UnlockAchievement("trainwreck");
        } 
        // Each call passes the saved total death count with one achievement id and its threshold,
        // from 10 up to 3000.
        UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain1", 10);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain2", 25);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain3", 50);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain4", 100);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain5", 200);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain6", 500);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain7", 1000);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain8", 2000);
		UnifiedCloud.SetStat("deaths", DataProvider.Instance.playerDb.saveGame.Deaths, "tryagain9", 3000);

        UpdateCommonStats();        

        // Unlocks when the music has reached 95 % of its clip: with a 200 s clip, at 190 s or
        // later.
        if(MusicSource.Instance.audioSource.time >= MusicSource.Instance.audioSource.clip.length * 0.95f)
        {                 
            UnifiedCloud.UnlockAchievement("ouch");
        }
        // The save is written here, before the restart below begins.
        DataProvider.Instance.playerDb.UpdateSave();
        
        CameraShake.Instance.Boop(0.2f, 0.3f, 0);

        // State Dead makes the collision and trigger handlers ignore further hits and makes Pause
        // do nothing.
        Game.state = Game.State.Dead;

        deathFx.gameObject.SetActive(true);
        deathFx.Explode();

        GameScreens.Instance.mapScreen.UpdateDeathPosition();
        cameraFollow.followMode = CameraFollowMode.DIRECT;
        rigidbody.bodyType = RigidbodyType2D.Static;
        collider.enabled = false;
        control.enabled = false;
        odiumPartsContainer.SetActive(false);
        particlesEmission.enabled = false;
        cameraFollow.smoothness = deadSmoothness;

        // Restart(true) later shows the shutter-out and, after the reset, calls StartPlaying to
        // respawn at the checkpoint.
        Instance.Restart(true);
    }

    void UpdateCommonStats()
    {
        // Same pattern as the death stats: the saved total play time is checked against thresholds
        // from 3600 to 43200.
        UnifiedCloud.SetStat("playtime", DataProvider.Instance.playerDb.saveGame.TotalTimePlayed, "playtime1", 3600);
        UnifiedCloud.SetStat("playtime", DataProvider.Instance.playerDb.saveGame.TotalTimePlayed, "playtime2", 10800);
        UnifiedCloud.SetStat("playtime", DataProvider.Instance.playerDb.saveGame.TotalTimePlayed, "playtime3", 21600);
        UnifiedCloud.SetStat("playtime", DataProvider.Instance.playerDb.saveGame.TotalTimePlayed, "playtime4", 32400);
        UnifiedCloud.SetStat("playtime", DataProvider.Instance.playerDb.saveGame.TotalTimePlayed, "playtime5", 43200);
    }

    /// <summary>
    /// Clears all checkpoint progress and re-targets the start checkpoint, so the restart that
    /// follows begins the level from its start with no checkpoint score, coins, secrets or time.
    /// </summary>
    public void ResetToBeginning()
    {
        Game.state = Game.State.Dead;
        collider.enabled = false;
        checkpointTime = 0;
        checkpointScore = 0;
        checkpointCoins = 0;
        checkpointColor = startColor;
        sessionDeaths = 0;
        for (int i = 0; i < checkpointSecrets.Length; i ++)
        {
            checkpointSecrets[i] = false;
        }
        // FindObjectsOfType returns active objects only, so inactive checkpoints keep their state.
        var checkpoints = FindObjectsOfType<Checkpoint>();
        for (int i = 0; i < checkpoints.Length; i++)
        {
            checkpoints[i].ResetActivation();
        }
        ScoreManager.Instance.checkPoint = false;
        odiumPartsContainer.SetActive(false);
        particlesEmission.enabled = false;
        rigidbody.bodyType = RigidbodyType2D.Static;
        checkpointPosition = startCheckpointPosition;
        control.enabled = false;
        checkpoint = FindObjectOfType<StartCheckpoint>();
        Restart(true);
    }

    /// <summary>
    /// Clears the per-run skin flag and sets timeScale back to 1 before the restart coroutine
    /// starts.
    /// </summary>
    public void Restart(bool animate)
    {
        UnlockedSkin = false;
        Time.timeScale = 1;
        if(animate)
        {
            GameScreens.Instance.Change(ScreenType.Empty);
        }


        RestartGame(animate);
    }

    public void RestartGame(bool outAnimation)
    {
        StartCoroutine(RestartGameCo(outAnimation));
    }

    public IEnumerator RestartGameCo(bool outAnimation)
    {
        // All waits use real time, so the sequence runs even while timeScale is 0. In order: a 0.1
        // s freeze, then 0.6 s, then 0.3 s of shutter-out when animating, then the reset, then 0.3
        // s before play resumes, about 1.3 s in all with animation.
        yield return new WaitForSecondsRealtime(0);
        Time.timeScale = 0;
        yield return new WaitForSecondsRealtime(0.1f);
        Time.timeScale = 1;
        yield return new WaitForSecondsRealtime(0.6f);

        if(outAnimation)
        {
            ShutterScreen.Instance.ShutterOut();
            yield return new WaitForSecondsRealtime(.3f);
        }
        
        setMatsColor.ChangeColorSmooth(checkpointColor, 0);
        // audioSources is filled only by Pause, so it is null until the first pause; sources
        // destroyed since then are skipped.
        if(audioSources != null)
        {
            for (int i = 0; i < audioSources.Length; i++)
            {
                if(audioSources[i] != null)
                {
                    audioSources[i].pitch = 1;
                }
            }
        }
        ShutterScreen.Instance.ShutterIn();

        control.SetTime(checkpointTime);
        startLevelSaveData = (SaveLevelData)levelSaveData.Clone();

        // This object is among the Resettables, and its OnReset moves it to checkpointPosition.
        Resettable[] resettables = FindObjectsOfType<Resettable>(); 

        for (int i = 0; i < resettables.Length; i ++)
        {
            resettables[i].OnReset();
        }

        // These lines run after every OnReset, so they override OnReset's isKinematic = false: the
        // body stays kinematic and the parts stay hidden until RealResumeCo.
        odiumPartsContainer.SetActive(false);
        var emission = particles.emission;
        emission.enabled = false;
        deathFx.gameObject.SetActive(false);
        GetComponent<Animator>().enabled = true;
        rigidbody.isKinematic = true;

        CameraShake.Instance.Boop(spawnShakeAmount, spawnShakeDuration, 0);

        yield return new WaitForSecondsRealtime(.3f);

        if(outAnimation)
        {
            Instance.StartPlaying();
            // When resuming mid-level, the music restarts 0.45 s before the checkpoint time, for
            // example at 29.55 s for a checkpoint at 30 s, while its pitch tweens from 0 to 1 over
            // 0.9 s.
            if(checkpointTime > 0)
            {
                var value = LeanTween.value(0, 1, .9f);
                value.setOnUpdate((float pitch) => UpdateAudioPitch(pitch));
                MusicSource.Instance.audioSource.time = (checkpointTime - .45f);
                MusicSource.Instance.audioSource.Play();
            }
        }        
    } 

    public void UpdateAudioPitch(float value)
    {
        MusicSource.Instance.audioSource.pitch = value;
    }

    public void Pause()
    {
        // Pausing works only when the state is none of Paused, Waiting, Dead, EndGame, Restarting
        // or ScoreScreen. The current state and screen are saved for Resume, and every AudioSource
        // found now is halted by setting its pitch to 0.
        if(Game.state != Game.State.Paused && Game.state != Game.State.Waiting && Game.state != Game.State.Dead && Game.state != Game.State.EndGame && Game.state != Game.State.Restarting && Game.state != Game.State.ScoreScreen)
        {
            Time.timeScale = 0;
            audioSources = FindObjectsOfType<AudioSource>();
            preState = Game.state;
            preScreen = GameScreens.Instance.CurrentScreen;
            GameScreens.Instance.Change(ScreenType.Pause);
            for (int i = 0; i < audioSources.Length; i++)
            {
                audioSources[i].pitch = 0;
            }
            
        }
    }

    public void Resume()
    {
        // Expects Pause to have filled audioSources; sources destroyed since then are skipped.
        // Only the state is restored here, not the screen.
        Time.timeScale = 1;
        
        for (int i = 0; i < audioSources.Length; i++)
        {
            if(audioSources[i] != null)
            {
                audioSources[i].pitch = 1;
            }
        }

        Game.state = preState;
    }

    public void Quit()
     {
         // Leaving from the pause screen, time is still stopped; the menu runs on scaled time.
         Time.timeScale = 1;
         // Loads scene index 0 of the build list asynchronously.
         SceneManager.LoadSceneAsync(0);
         
     }

    int sessionDeaths = 0;

    Vector3 checkpointPosition = Vector3.zero;
    Vector3 startCheckpointPosition = Vector3.zero;
    

    /// <summary>
    /// Runs from RestartGameCo together with every other Resettable. It returns the player to the
    /// checkpoint with the starting rotation, points the camera back at the player, and leaves
    /// control off with a dynamic body, waiting.
    /// </summary>
    public override void OnReset()
    {
        cameraFollow.followTransform = transform;
        GetComponent<Animator>().enabled = true;
        rigidbody.isKinematic = false;
        Game.state = Game.State.Waiting;
        transform.rotation = originalRot;
        transform.position = checkpointPosition;
        UnlockedSkin = false;

        control.enabled = false;
        rigidbody.bodyType = RigidbodyType2D.Dynamic;
    }

    public void Death()
    {
        Death(null);
    }

    public void EndAnimation()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {

        // A collision kills only while Playing, and only with objects on the HostileEnvironment
        // layer or tagged Deadly.
        if(Game.state == Game.State.Playing && (collision.gameObject.layer == LayerMask.NameToLayer("HostileEnvironment") || collision.gameObject.CompareTag("Deadly")))
        {
            Death(collision);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(Game.state == Game.State.Playing)
        {
            if(other.gameObject.layer == LayerMask.NameToLayer("HostileEnvironment") || other.gameObject.CompareTag("Deadly"))
            {
                Death();
            }
        }
    }

    void OnParticleCollision(GameObject other) 
    {
        if(Game.state == Game.State.Playing)
        {
            // Particle hits count only for the HostileEnvironment layer; the Deadly tag is not
            // checked here.
            if (other.layer == LayerMask.NameToLayer("HostileEnvironment"))
            {
                Death();  
            }
        }
        
    }
    

    public void EndLevel()
    {

        print("End level");
        Game.state = Game.State.ScoreScreen;
        MusicSource.Instance.audioSource.Stop();
        

        LevelData levelData = DataProvider.Instance.levelDb.GetLevelData(SceneManager.GetActiveScene().name);

        if (ScoreManager.Instance.CollectedSecrets == levelData.numSecrets && ScoreManager.Instance.CollectedCoins == levelData.numCoins && ScoreManager.Instance.Score >= levelData.scoreTreshold)
        {
            UnifiedCloud.UnlockAchievement("perfectrun");
        }
        // Read before this run is merged into the save, so it shows whether the nightmare was
        // unlocked beforehand.
        bool nmLevelUnlocked = DataProvider.Instance.playerDb.saveGame.CheckNightmareUnlocked(levelData.sceneName); 

        // Best values are merged. Secrets are OR-ed per index, so saved [true,false] and run
        // [false,true] give [true,true], while high score and coins keep the maximum.
        if (levelSaveData != null)
        { 
            levelSaveData.passes++;
            levelSaveData.timePlayed += Time.time - startTime;

            bool[] collectedSecrets = new bool[levelData.numSecrets];

            for (int i = 0; i < levelData.numSecrets; ++i)
            {
                collectedSecrets[i] = levelSaveData.collectedSecrets[i] || ScoreManager.Instance.Secrets[i];
            }
            levelSaveData.collectedSecrets = collectedSecrets;
            
            levelSaveData.highscore = Mathf.Max(levelSaveData.highscore, ScoreManager.Instance.Score);
            // The larger of the stored and the new efficiency is kept; a run without taps counts 0.
            levelSaveData.clickEfficiency = Mathf.Max(levelSaveData.clickEfficiency, control.TotalTaps > 0 ? control.EfficientTaps/control.TotalTaps : 0);
            levelSaveData.maxCoinsCollected = Mathf.Max(levelSaveData.maxCoinsCollected, ScoreManager.Instance.CollectedCoins);

            
        }

        StartCoroutine(UnifiedCloud.SetLeaderboardScore(levelSaveData.levelName, (long)ScoreManager.Instance.Score));

        UpdateCommonStats();

        // sessionDeaths counts deaths since the scene loaded or since the last ResetToBeginning;
        // on difficulty 5 levels, 0, 1 and 2 deaths each unlock a different achievement.
        if(sessionDeaths == 0 && levelData.difficulty == 5)
        {
            UnifiedCloud.UnlockAchievement("donethisbefore");
        }

        if (sessionDeaths == 1 && levelData.difficulty == 5)
        {
            UnifiedCloud.UnlockAchievement("secondtry");
        }

        if (sessionDeaths == 2 && levelData.difficulty == 5)
        {
            UnifiedCloud.UnlockAchievement("thirdcharm");
        }

        if (levelSaveData.maxCoinsCollected == levelData.numCoins)
        {
            UnifiedCloud.UnlockAchievement("greedisgood");
        }

        if (DataProvider.Instance.playerDb.saveGame.TotalCoinsCollected >= DataProvider.Instance.levelDb.TotalCoins)
        {
            UnifiedCloud.UnlockAchievement("alltheorbs");
        }

        if (ScoreManager.Instance.CollectedSecrets == levelData.numSecrets)
        {
            UnifiedCloud.UnlockAchievement("secretkeeper");
        }

        // Needs all secrets and all coins in the saved record; UnlockedSkin takes only the result
        // of the secrets unlock, and the coins unlock's return value is not used.
        if (levelSaveData.CollectedSecretsCount == levelData.numSecrets && levelSaveData.maxCoinsCollected == levelData.numCoins)
        {
            MusicSource.Instance.coinsSkinUnlock.Unlock();
            UnlockedSkin = UnlockedSkin || MusicSource.Instance.secretsSkinUnlock.Unlock();
        }
        
        if (DataProvider.Instance.playerDb.saveGame.TotalSecretsUnlocked == DataProvider.Instance.levelDb.TotalSecrets)
        {
            UnifiedCloud.UnlockAchievement("nomoresecrets");
        }

        if (ScoreManager.Instance.Score >= levelData.scoreTreshold)
        {
            UnifiedCloud.UnlockAchievement("scored");
        }

        if (DataProvider.Instance.playerDb.saveGame.TotalScoresBeaten == DataProvider.Instance.levelDb.levels.Count)
        {
            UnifiedCloud.UnlockAchievement("halloffame");
        }

        if (DataProvider.Instance.playerDb.saveGame.TotalNightmaresPassed == DataProvider.Instance.levelDb.levels.Count(x => x.hideNightmare == false))
        {
            UnifiedCloud.UnlockAchievement("nomorenightmares");
        }

        if (DataProvider.Instance.playerDb.saveGame.TotalNightmaresPassed == DataProvider.Instance.levelDb.TotalNightmareLevels && DataProvider.Instance.playerDb.saveGame.TotalSecretsUnlocked == DataProvider.Instance.levelDb.TotalSecrets && DataProvider.Instance.playerDb.saveGame.TotalScoresBeaten == DataProvider.Instance.levelDb.levels.Count)
        {
            UnifiedCloud.UnlockAchievement("crownofhate");
        }

        // Compares the saved best values, not this run's; UnlockedNightmare is raised only if the
        // nightmare was locked before and is not hidden for this level.
        if (levelSaveData.CollectedSecretsCount >= levelData.numSecrets && levelSaveData.maxCoinsCollected >= levelData.numCoins && levelSaveData.highscore >= levelData.scoreTreshold)
        {
            
            UnifiedCloud.UnlockAchievement("hellodarkness");

            if (!nmLevelUnlocked && !levelData.hideNightmare)
            {
                UnlockedNightmare = true;
            }
        }

        if(levelSaveData.deaths > 100)
        {
            UnifiedCloud.UnlockAchievement("indestructible");
        }
       

        // Every level-specific achievement id is sent on each finish.
        for (int i = 0; i < levelData.levelAchievements.Length; ++i)
        {            
            UnifiedCloud.UnlockAchievement(levelData.levelAchievements[i]);
        }

        DataProvider.Instance.playerDb.UpdateSave();
    }
    /// <summary>
    /// Reset to false by Restart and OnReset, so it describes only the latest finish.
    /// </summary>
    public bool UnlockedSkin;
    public bool UnlockedNightmare;
    SetMatsColor setMatsColor;
    public BarrierType lastEffect;

    private void ShutdownControls()
    {
        control.enabled = false;
    }

    protected Transform _deathInstance;
    private SaveLevelData levelSaveData;
    /// <summary>
    /// new hides the inherited Component.rigidbody and collider properties; Awake fills this field
    /// and Start fills collider.
    /// </summary>
    new private Rigidbody2D rigidbody;
    protected Renderer[] _renderers;
    new private Collider2D collider;
    /// <summary>
    /// When the app goes to the background, Pause runs; nothing here resumes on return.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if(pauseStatus)
        {
            Pause();
        }
    
    }

    Game.State preState;
    ScreenType preScreen;
    AudioSource[] audioSources;

    /// <summary>
    /// Stores the snapshot used by later restarts: position, time, score, coins, secrets and color.
    /// Secrets are cloned so that pickups after this point do not change the snapshot, and the
    /// color is the target of any color change still running.
    /// </summary>
    public void SetCheckpoint(float time, Vector3 position, Checkpoint checkpoint)
    {
        checkpointPosition = position;
        checkpointTime = time;
        checkpointScore = ScoreManager.Instance.Score;
        checkpointCoins = ScoreManager.Instance.CollectedCoins;
        checkpointColor = setMatsColor.TargetColor;
        checkpointSecrets = (bool[])ScoreManager.Instance.Secrets.Clone();
        this.checkpoint = checkpoint;
    }

    Animator animator;
    public Checkpoint checkpoint;

}
