/*
 * Plays clips on a VideoPlayer whose first audio track goes to the given AudioSource, and forwards
 * playback start and end to UnityEvents. The handlers are subscribed in Start, so the events only
 * fire for playback after Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class VideoPlayerMenu : MonoBehaviour {

    public VideoPlayer videoPlayer;
    public AudioSource audioSource;

    public UnityEngine.Events.UnityEvent videoStarted;
    public UnityEngine.Events.UnityEvent videoEnded;

    void Start() {
        videoPlayer.started += VideoPlayer_started;
        videoPlayer.loopPointReached += VideoPlayer_loopPointReached;

        videoPlayer.SetTargetAudioSource(0, audioSource);
    }

    public void PlayVideo(VideoClip clip) {
        videoPlayer.clip = clip;
        videoPlayer.enabled = true;
        videoPlayer.Play();
    }

    public void StopVideo() {
        videoPlayer.Stop();
        // A manual stop raises videoEnded just as reaching the end does, so listeners handle a
        // single end path.
        videoEnded.Invoke();
    }

    private void VideoPlayer_loopPointReached(VideoPlayer source) {
        videoEnded.Invoke();
    }

    private void VideoPlayer_started(VideoPlayer source) {
        videoStarted.Invoke();
    }

    public void DelayedDisable() {
        StartCoroutine(DelayedDisableCo());
    }

    /// <summary>
    /// Disabling waits a frame, so the player stays enabled through the current frame.
    /// </summary>
    System.Collections.IEnumerator DelayedDisableCo() {
        yield return null;
        videoPlayer.enabled = false;
    }
}
