using UnityEngine;

/// <summary>
/// The level's track: its AudioSource is the song clock, its AudioEvents the curves over song time.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicSource : MonoBehaviour
{
    public static MusicSource Instance { get; private set; }

    public AudioSource audioSource;
    public AudioEvents events;
    public SkinUnlock coinsSkinUnlock;
    public SkinUnlock secretsSkinUnlock;

    float startX;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
        events = GetComponent<AudioEvents>();
    }

    void Start()
    {
        if (audioSource.clip == null && GameInitializator.Instance != null && GameInitializator.Instance.levelData != null)
        {
            audioSource.clip = GameInitializator.Instance.levelData.music;
        }
        startX = OdiumBase.Instance.transform.position.x;
    }

    /// <summary>
    /// Song time at which the player reaches x, walking the "Speed" curve in physics steps from the
    /// player's start as StartAtTime.CalculatePosition does.
    /// </summary>
    public float GetMusicTimeFromWorldPosition(float x)
    {
        float speedScale = OdiumBase.Instance.control.speedScale;
        float pos = startX;
        float t = 0;
        while (pos < x && t < audioSource.clip.length)
        {
            pos += Time.fixedDeltaTime * events.GetValueAtTime("Speed", t) * speedScale;
            t += Time.fixedDeltaTime;
        }
        return t;
    }
}
