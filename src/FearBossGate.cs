/*
 * Counts 2D trigger entries and sets the animator's "Blend" trigger when the count reaches the
 * threshold; a reset zeroes the count and clears that trigger.
 */
using UnityEngine;

public class FearBossGate : Resettable {

    private Animator anim;
    private int triggerCounter = 0;
    public int triggerTreshold = 4;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public override void OnReset()
    {
        triggerCounter = 0;
        anim.ResetTrigger("Blend");
        base.OnReset();
    }

    protected void OnTriggerEnter2D(Collider2D collision)
    {
        triggerCounter++;
        Debug.Log(triggerCounter);
        // Equality means it fires once per reset: with threshold 4, the fourth entry fires it and
        // later entries don't.
        if(triggerCounter == triggerTreshold)
        {
            anim.SetTrigger("Blend");
        }
    }
}
