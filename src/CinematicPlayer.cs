/*
 * Plays a cinematic from the cinematics database through a VideoPlayer, started in Start or when
 * an object tagged "Player" enters its 2D trigger. Play records the unlock, freezes time, hides
 * toggleObjects, shows disableObjects, empties the screens and registers VideoEnded. VideoEnded
 * undoes those changes and can jump straight to the level end. Update lets the player skip by
 * stopping the video and calling VideoEnded directly. DisableVid turns the player component off
 * one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using Rewired;

public class CinematicPlayer : Resettable
{
    public int cinematicIdx;
    public VideoPlayer videoPlayer;
    public AudioSource audioSource;
    public bool playOnStart = false;
    public bool teleportToEnd = false;
    public GameObject[] toggleObjects;
    public GameObject[] disableObjects;
    Sprite cinematicSprite;

    private float startTime;

    // Start is called before the first frame update
    void Start()
    {
        if (playOnStart)
        {
            Play();
        }
    }

    public override void OnReset()
    {
        base.OnReset();
        // On reset, toggled objects come back only for trigger-started cinematics.
        if (!playOnStart)
        {
            for (int i = 0; i < toggleObjects.Length; i++)
            {
                toggleObjects[i].SetActive(true);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision && collision.tag == "Player")
        {
            Play();
        }
    }

    void Update()
    {
        // Skipping is allowed only after one second of unscaled time, because timeScale is 0
        // during playback. The button is Rewired button 4 on player 0.
        if (videoPlayer.isPlaying && Time.unscaledTime - startTime > 1 && ReInput.players.GetPlayer(0).GetButtonDown(4) && videoPlayer.enabled)
        {
            videoPlayer.Stop();

            // A manual stop goes through the same restore path as a natural ending.
            VideoEnded(videoPlayer);

            StartCoroutine(DisableVid());
        }
    }

    public void Play()
    {
        // Remember that we saw this
        DataProvider.Instance.playerDb.saveGame.UnlockCinematic(cinematicIdx);
        DataProvider.Instance.playerDb.UpdateSave();

        // Scaled gameplay freezes while the video runs, which is why startTime and the skip delay
        // use unscaledTime.
        Time.timeScale = 0;

        // Toggle gameobjects
        for (int i = 0; i < toggleObjects.Length; i++)
        {
            toggleObjects[i].SetActive(false);
        }
        
        for (int i = 0; i < disableObjects.Length; i++)
        {
            disableObjects[i].SetActive(true);
        }

        videoPlayer.enabled = true;


        // Empty canvas 
        GameScreens.Instance.Change(ScreenType.Empty);

        videoPlayer.SetTargetAudioSource(0, audioSource);
        videoPlayer.clip = DataProvider.Instance.cinematicsDb.cinematics[cinematicIdx].cinematic;
        videoPlayer.Play();

        // Removed first, so replaying the same player runs VideoEnded once per ending.
        videoPlayer.loopPointReached -= VideoEnded;
        videoPlayer.loopPointReached += VideoEnded;

        startTime = Time.unscaledTime;
    }

    void VideoEnded(VideoPlayer source)
    {

        Time.timeScale = 1;

        // Toggle gameobjects
        for (int i = 0; i < toggleObjects.Length; i++)
        {
            toggleObjects[i].SetActive(true);
        }
        
        for (int i = 0; i < disableObjects.Length; i++)
        {
            disableObjects[i].SetActive(false);
        }

        // Only start-played cinematics hand over to the Waiting screen afterwards.
        if (playOnStart)
        {
            GameScreens.Instance.Change(ScreenType.Waiting);
        }

        StartCoroutine(DisableVid());
        // Teleport to end of level, hides everything going on.
        if (teleportToEnd)
        {
            // The end sprite is set as the end background before EndInstant, so it covers the
            // jump.
            LevelEnd levelEnd = FindObjectOfType<LevelEnd>();
            cinematicSprite = DataProvider.Instance.cinematicsDb.cinematics[cinematicIdx].endSprite.GetAsset();
            GameScreens.Instance.SetEndBg(cinematicSprite);

            levelEnd.EndInstant();
        }
    }

    void OnDestroy()
    {
        // Releases the end sprite asset loaded in VideoEnded.
        DataProvider.Instance.cinematicsDb.cinematics[cinematicIdx].endSprite.Dispose();
    }

    public IEnumerator DisableVid()
    {
        // Waits one frame before disabling the player component.
        yield return null;
        videoPlayer.enabled = false;
    }
}
