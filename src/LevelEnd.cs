/*
 * Ends the level in three ways. EndLevel pulls the player into the portal and hands off to
 * OdiumBase.EndLevel. EndInstant freezes the player and shows the end-game screen at once.
 * TumorHit plays a delayed destruction sequence before that screen. The ending flag blocks
 * repeated TumorHit calls until OnReset clears it during a level restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class LevelEnd: Resettable 
{
    public Transform portalPosition;
    public Animator checkpointAnimator;
    public AudioSource audioSource;
    public float disappearDelay;
    public float endGameDelay;
    public float shakeAmount;
    public float shakeDuration;

    bool ending = false;
    

	void OnTriggerEnter2D(Collider2D collider)
	{
        if(collider.tag == "Player")
        {
            EndLevel();
        }
	}

    public void EndLevel()
    {
        StartCoroutine(EndLevelCo());
    }

    IEnumerator EndLevelCo()
    {
        // The portal is taken from whichever LevelEnd FindObjectOfType returns, not from this
        // instance's own field.
        OdiumBase.Instance.control.MoveToTarget(FindObjectOfType<LevelEnd>().portalPosition);
        OdiumBase.Instance.cameraFollow.zMultiply = -50;
        OdiumBase.Instance.EndLevel();
        audioSource.Play();
        // Nothing waits, so the whole coroutine runs inside the StartCoroutine call.
        yield break;
    }

    public void EndInstant()
    {
        StartCoroutine(EndInstantCo());
    }

    IEnumerator EndInstantCo()
    {
        checkpointAnimator.Play("LevelEnded");
        OdiumBase.Instance.EndLevel();
        OdiumBase.Instance.control.enabled = false;
        OdiumBase.Instance.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        ending = true;
        GameScreens.Instance.Change(ScreenType.EndGame);
        GameScreens.Instance.endGameScreen.Show();
        yield return null;
    }

    public void TumorHit()
    {
        if(ending)
        {
            return;
        }
        ending = true;
        StartCoroutine(TumorHitCo());
        GameScreens.Instance.Change(ScreenType.EndGame);
        
    }

    IEnumerator TumorHitCo()
    {
        checkpointAnimator.Play("Trigger");
        OdiumBase.Instance.cameraFollow.followMode = CameraFollowMode.DIRECT;
        OdiumBase.Instance.cameraFollow.smoothness = 1;
        CameraShake.Instance.Boop(shakeAmount, shakeDuration, 0);
        // WaitForSeconds uses scaled time, so both delays stretch or stop with Time.timeScale.
        yield return new WaitForSeconds(disappearDelay);        
        OdiumBase.Instance.odiumPartsContainer.SetActive(false);
        yield return new WaitForSeconds(endGameDelay);
        GameScreens.Instance.endGameScreen.Show();
    }

    public override void OnReset()
    {
        base.OnReset();
        ending = false;
        checkpointAnimator.Play("Start");
    }
}
