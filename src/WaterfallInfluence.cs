/*
 * Adds an external force with the set value and type to the OdiumBase controller when a collider
 * tagged Player enters this trigger, and removes it on exit. The force object is built once in
 * Start and reused, so the instance removed is the same one that was added.
 */
using UnityEngine;
using Odium.Common;

public class WaterfallInfluence : Resettable
{
	public float influence;
	public ExternalForceType forceType = ExternalForceType.Water;
    
    ExternalForce externalForce;
    bool addedForce;
    
	void Start ()
    {
        externalForce = new ExternalForce()
        {
            value = influence,
            forceType = forceType
        };
	}
    
    public override void OnReset()
    {
        base.OnReset();
        // After a reset, an exit removes the force only if the player has entered again since.
        addedForce = false;
    }
    
	void OnTriggerEnter2D (Collider2D c)
    {
		if(c.tag == "Player")
        {
			OdiumBase.Instance.control.AddExternalForce(externalForce);
            addedForce = true;
		}
	}
    
	void OnTriggerExit2D (Collider2D c)
    {
        // addedForce stops a removal when no add has happened since the last reset.
        if(c.tag == "Player" && addedForce)
        {
            OdiumBase.Instance.control.RemoveExternalForce(externalForce);
        }
	}
}
