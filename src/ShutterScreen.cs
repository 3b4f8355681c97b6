using UnityEngine;

/// <summary>
/// Full-screen transition kept across scenes: ShutterOut covers the screen, ShutterIn reveals it. It
/// animates in real time, so it also runs while the game is paused.
/// </summary>
public class ShutterScreen : MonoBehaviour
{
    public static ShutterScreen Instance { get; private set; }

    public CanvasGroup canvasGroup;
    public GameObject loading;
    public float duration = 0.2f;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShutterIn()
    {
        loading.SetActive(false);
        Fade(0f);
    }

    public void ShutterOut()
    {
        Fade(1f);
    }

    public void ShowLoading()
    {
        loading.SetActive(true);
    }

    void Fade(float alpha)
    {
        LeanTween.cancel(canvasGroup.gameObject);
        canvasGroup.blocksRaycasts = alpha > 0f;
        LeanTween.alphaCanvas(canvasGroup, alpha, duration).setIgnoreTimeScale(true);
    }
}
