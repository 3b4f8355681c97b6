/*
 * Keeps a TextMeshPro label set to the translation of key. It fills the label at Start and again
 * on every locale change event. It unsubscribes when destroyed.
 */
using UnityEngine;
using TMPro;

[RequireComponent(typeof(TextMeshProUGUI))]
public class TranslateText : MonoBehaviour {

    private TextMeshProUGUI text;
    public string key;

    void Awake()
    {
        text = GetComponent<TextMeshProUGUI>();
    }
    void Start()
    {
        // Subscribing before the first update means later locale changes refresh the label as
        // well.
        TranslationProvider.Instance.localeChangeEvent.AddListener(UpdateTranslation);
        UpdateTranslation();
    }

    void OnDestroy()
    {
        // Removing the listener stops the provider from calling this destroyed component.
        TranslationProvider.Instance.localeChangeEvent.RemoveListener(UpdateTranslation);
    }

    public void UpdateTranslation()
    {
        text.text = TranslationProvider.Instance.GetTranslation(key);
    }
}
