/*
 * Fires the animator trigger from the music clock rather than from Trigger: while playing, the
 * first frame the music source's time passes timeActivated sets animTriggerName once. TriggerCo
 * only marks the trap passed, so an outside Trigger call stops the timed fire. OnReset clears
 * passed and can rewind the animator.
 */
using UnityEngine;
using System.Collections;

public class BossTrap : Trap
{
    public bool resetAnimator;

    private bool passed;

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

    private void Update()
    {
        // passed keeps this to one fire per reset; with timeActivated 12, it fires on the first
        // playing frame after music time passes 12.
        if (!passed && Game.state == Game.State.Playing && MusicSource.Instance.audioSource.time > timeActivated)
        {
            animator.SetTrigger(animTriggerName);
            passed = true;
        }
    }

    public override IEnumerator TriggerCo()
    {
        passed = true;
        yield break;
    }

    public override void OnReset()
    {
        if (resetAnimator)
        {
            animator.ResetTrigger(animTriggerName);
            // This only runs when resetAnimator is set; otherwise the animator keeps its current
            // state.
            animator.Play("Start");
        }
        passed = false;
    }
}
