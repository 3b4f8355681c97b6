/*
 * Singleton loading overlay with a show counter. Each ShowModal adds to stackValue, sets the text
 * and fades in while taking input. HideModal subtracts and fades out only when the count reaches
 * exactly zero, so two shows need two hides. The most recent ShowModal's text is the one
 * displayed.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class LoadingModal : MonoBehaviour, IModalView
{
  private static LoadingModal _instance;

  public CanvasGroup canvasGroup;
  public TextMeshProUGUI loadingTxt;

  private int stackValue;

  public static LoadingModal Instance
  {
    get { return _instance; }
  }

  void Awake()
  {
    // A later instance destroys its own object and the first instance stays in place.
    if (_instance != null)
    {
      Destroy(gameObject);
      return;
    }
    _instance = this;
  }

  void Start()
  {
    canvasGroup.alpha = 0f;
    canvasGroup.interactable = false;
    canvasGroup.blocksRaycasts = false;
  }

  public void HideModal()
  {
    HideModal(1);
  }

  public void HideModal(int stackSubtract)
  {
    stackValue -= stackSubtract;

    // Only an exact zero hides the overlay; any other remaining count keeps it visible and
    // blocking input.
    if (stackValue == 0)
    {
      LeanTween.cancel(this.gameObject);
      LeanTween.alphaCanvas(canvasGroup, 0f, 0.3f);
      canvasGroup.interactable = false;
      canvasGroup.blocksRaycasts = false;
    }
  }

  public void ShowModal()
  {
    ShowModal("Loading");
  }

  public void ShowModal(string text)
  {
    ShowModal(text, 1);
  }
  
  public void ShowModal(string text, int stackAdd)
  {
    loadingTxt.text = text;

    stackValue += stackAdd;

    LeanTween.cancel(this.gameObject);
    LeanTween.alphaCanvas(canvasGroup, 1f, 0.3f);
    canvasGroup.interactable = true;
    canvasGroup.blocksRaycasts = true;
  }
}
