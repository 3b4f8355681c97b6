/*
 * Plays "BegginingPortal" on the first resume at this checkpoint, then "TriggerLoad" on later
 * resumes.
 */
using UnityEngine;

public class StartCheckpoint : Checkpoint
{
    bool firstTime = true;
	// Use this for initialization
	override public void Start ()
    {
		
	}

    override public void ResumeFromCheckpoint()
    {
        if (animator != null)
        {
            if (firstTime)
            {
                animator.Play("BegginingPortal");
            }
            else
            {
                animator.Play("TriggerLoad");
            }
            // Cleared only when an animator exists, so resumes without one leave the first-time
            // animation pending.
            firstTime = false;
        }
    }
	
}
