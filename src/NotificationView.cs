/*
 * Notification dialog: ShowNotification fades in, enables input, sets the message unless it is
 * empty, and creates one button per answer. Clicking an answer disables input, passes that
 * answer's string to the callback, fades out over 0.3 s and then destroys this view's object.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class NotificationView : MonoBehaviour
{
  public TextMeshProUGUI notificationText;
  public CanvasGroup canvasGroup;
  public GameObject answerPrefab;
  public Transform answersList;

  public string message;
  public string[] answers;
  public UnityAction<string> callback;

  public void ShowNotification()
  {
    LeanTween.alphaCanvas(canvasGroup, 1, 0.3f);
    canvasGroup.interactable = true;
    canvasGroup.blocksRaycasts = true;

    // An empty message leaves the prefab's existing text in place.
    if (message.Length > 0)
    {
      notificationText.text = message;
    }

    for (int i = 0; i < answers.Length; ++i)
    {
      GameObject obj = Instantiate(answerPrefab);
      obj.transform.SetParent(answersList, false);

      Button answerBtn = obj.GetComponentInChildren<Button>();
      TextMeshProUGUI answerTxt = obj.GetComponentInChildren<TextMeshProUGUI>();
      answerTxt.text = answers[i];

      // The per-iteration local is captured so each listener keeps its own answer; capturing i
      // would make every listener read the loop's final value.
      string answer = answers[i];
      answerBtn.onClick.AddListener(() => { AnswerClicked(answer); });
    }
  }

  public void AnswerClicked(string answer)
  {
    canvasGroup.interactable = false;
    canvasGroup.blocksRaycasts = false;

    if (callback != null)
    {
      callback.Invoke(answer);
    }

    LTDescr descr = LeanTween.alphaCanvas(canvasGroup, 0, 0.3f);
    descr.setOnComplete(DestroyView);
  }

  public void DestroyView()
  {
    // Destroys only the GameObject this component sits on.
    Destroy(gameObject);
  }
}
