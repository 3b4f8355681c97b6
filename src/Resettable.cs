/*
 * A base for components that restore their state when OnReset is called; the base method does
 * nothing.
 */
using UnityEngine;

public abstract class Resettable : MonoBehaviour
{
    public virtual void OnReset()
    {

    }
}
