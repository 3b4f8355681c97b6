using UnityEngine;

/// <summary>
/// Fires OnTrigger once when the player's x passes this object's x; a restart arms it again.
/// </summary>
public abstract class XTrigger : Resettable
{
    protected OdiumBase odiumBase;
    bool triggered;

    void Start()
    {
        odiumBase = OdiumBase.Instance;
    }

    void Update()
    {
        if (!triggered && odiumBase.transform.position.x >= transform.position.x)
        {
            triggered = true;
            OnTrigger();
        }
    }

    public override void OnReset()
    {
        triggered = false;
    }

    public abstract void OnTrigger();
}
