using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Plays a click sound on press and a select sound when focused, through the shared sounds mixer.
/// </summary>
[RequireComponent(typeof(Button))]
public class ButtonClick : MonoBehaviour, ISelectHandler {

    AudioSource audioSource;
	// Use this for initialization
	void Start () {
        
        var button = GetComponent<Button>();
        button.onClick.AddListener(BtnClicked);
        // Each button gets its own audio source at 0.4 volume.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = 0.4f;
        audioSource.outputAudioMixerGroup = DataProvider.Instance.soundDb.soundsMixer;
    }

    void BtnClicked()
    {
        audioSource.clip = DataProvider.Instance.soundDb.buttonClick;
        audioSource.Play();
    }

    /// <summary>
    /// The audio source is added in Start, so a selection before Start plays no sound.
    /// </summary>
    public void OnSelect(BaseEventData eventData)
    {
        if (audioSource == null)
            return;
        audioSource.clip = DataProvider.Instance.soundDb.buttonSelect;
        audioSource.Play();
    }
}
