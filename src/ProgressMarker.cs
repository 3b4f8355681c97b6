using UnityEngine;

public class ProgressMarker : MonoBehaviour
{
    Vector3 originalLocalPos;
    MusicSource musicSource;
    AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        musicSource = FindObjectOfType<MusicSource>();
        originalLocalPos = transform.localPosition;
        source = musicSource.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Fraction of the track played so far, 0 at the start and 1 at the end of the clip.
        float progression = source.time / source.clip.length;
        // Moves the marker from its start offset to the mirrored offset; with a start x of -200,
        // halfway through the clip puts it at 0.
        transform.localPosition = Vector3.Lerp(originalLocalPos, -originalLocalPos, progression);
    }
}
