/*
 * One page of a vertical menu whose arrow graphics fade toward targetAlpha every frame.
 * OnInstaActivated sets the target to 1 at once, OnActivated raises it to 1 after 0.5 s, and
 * OnDeactivated cancels any pending raise and drops the target to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuScreen : MonoBehaviour
{
  public MaskableGraphic[] arrows;

  float targetAlpha;

  Coroutine coroutine;

	void Start ()
  {
		
	}

  public void OnInstaActivated()
  {
    targetAlpha = 1.0f;
  }

  public void OnActivated()
  {
    coroutine = StartCoroutine(DelayedUpdateTargetAlpha(1.0f, 0.5f));
  }

  public void OnDeactivated()
  {
    if (coroutine != null)
    {
      StopCoroutine(coroutine);
    }
    targetAlpha = 0.0f;
  }

  public IEnumerator DelayedUpdateTargetAlpha(float newTarget, float delay)
  {
    yield return new WaitForSeconds(delay);
    targetAlpha = newTarget;
  }

	// Update is called once per frame
	public void Update()
  {
    // for entire list
    for (int i = 0; i < arrows.Length; ++i)
    {
      // The 0.1 s cross-fade is restarted every frame toward the current target.
      arrows[i].CrossFadeAlpha(targetAlpha, 0.1f, false);
    }
	}
}
