/*
 * Plays a one-shot effect when Trigger is called: after runDelay it enables the animator, plays
 * audio, starts an animation state or trigger, sends a message and shakes the camera, then
 * disables the animator after a timeout. OnReset clears activated and rewinds the animator to
 * "Start" in a coroutine. Traps whose timeActivated falls before the control's LastFixedTime skip
 * the reset. When toggleAnimator is set, Awake forces AlwaysAnimate culling.
 */
using UnityEngine;
using System.Collections;

public class Trap : Resettable
{
    public Animator animator;
    public float timeActivated;
    public float runDelay;

    public AudioSource playAudio;
    public string sendMessage;

    public bool activatesMultipleTimes;
    public bool directActivation;

    protected bool activated;

    public float boopDelay;

    public float boopAmunt;

    public float boopDuration;

    public string stateName = "Trigger";

    public string animTriggerName = "Trigger";

    public bool toggleAnimator = true;

    public float autoDisableTimeAfterActivation = 10f;

    protected AnimatorCullingMode defaultCulling;

    private Coroutine runningCoroutine;

    private void Awake()
    {
        if (animator == null)
        {
            animator = GetComponentInChildren<Animator>();
        }

        if (animator)
        {
            defaultCulling = animator.cullingMode;
            if (toggleAnimator)
            {
                defaultCulling = AnimatorCullingMode.AlwaysAnimate;
                animator.cullingMode = defaultCulling;
            }
        }
    }

    private void Reset()
    {
        animator = GetComponent<Animator>();
    }

    public virtual void Trigger()
    {
        if (gameObject.activeInHierarchy)
        {
            // StartCoroutine cannot run on an inactive object, so an inactive trap ignores the
            // call; runningCoroutine holds only the latest run.
            runningCoroutine = StartCoroutine(TriggerCo());
        }
    }

    public virtual IEnumerator TriggerCo()
    {
        yield return new WaitForSeconds(runDelay);

        if (animator != null)
        {
            animator.enabled = true;
        }

        yield return new WaitForFixedUpdate();

        // Runs once per reset unless activatesMultipleTimes; activated is cleared in OnReset.
        if (activated == false || activatesMultipleTimes)
        {
            activated = true;

            if (playAudio != null)
            {
                playAudio.Play();
            }

            // A null stateName skips animation entirely, while an empty stateName falls back to
            // SetTrigger with animTriggerName.
            if (animator != null && stateName != null)
            {
                if (stateName != null && stateName.Length > 0)
                {
                    animator.Play(stateName);
                }
                else
                {
                    animator.SetTrigger(animTriggerName);
                }
            }

            if (sendMessage != null)
            {
                SendMessage(sendMessage, SendMessageOptions.DontRequireReceiver);
            }

            // The shake needs both amount and duration above zero; a zero in either skips it.
            if (boopAmunt > 0 && boopDuration > 0)
            {
                CameraShake.Instance.Boop(boopAmunt, boopDuration, boopDelay);
            }

            // With the default of 10, the animator is disabled 10 seconds after activation; zero
            // or less leaves it enabled.
            if (autoDisableTimeAfterActivation > 0)
            {
                StartCoroutine(AutoDisableAfterTime(autoDisableTimeAfterActivation));
            }
        }
    }

    protected IEnumerator AutoDisableAfterTime(float time)
    {
        yield return new WaitForSeconds(time);

        if (animator != null)
        {
            animator.enabled = false;
        }
    }

    public override void OnReset()
    {
        // With timeActivated 5 and LastFixedTime 8, the trap returns here and keeps its activated
        // state and animation.
        if (timeActivated < OdiumBase.Instance.control.LastFixedTime)
        {
            return;
        }
        activated = false;
        if (animator != null)
        {
            ResetAnimator();
        }
        if (runningCoroutine != null)
        {
            StopCoroutine(runningCoroutine);
        }
    }

    public void ResetAnimator()
    {
        // This also cancels any pending TriggerCo and AutoDisableAfterTime, so a late auto-disable
        // cannot land on a rewound animator.
        StopAllCoroutines();
        StartCoroutine(ResetAnimatorCo());
    }

    public IEnumerator ResetAnimatorCo()
    {
        activated = false;
        animator.enabled = true;
        var originalCullingMode = animator.cullingMode;
        // AlwaysAnimate lets the Play to "Start" take effect even when the object is culled
        // offscreen. The original mode is restored after two more frames.
        animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        yield return new WaitForEndOfFrame();
        animator.Play("Start");
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        animator.cullingMode = originalCullingMode;
        // The animator then stays off until TriggerCo enables it again.
        if (toggleAnimator)
        {
            animator.enabled = false;
        }
    }
}
