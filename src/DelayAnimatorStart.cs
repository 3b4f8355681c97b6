/*
 * Waits delay seconds after start, then fires the Animator trigger named Start on this object.
 */
using UnityEngine;
using System.Collections;

public class DelayAnimatorStart : MonoBehaviour
{
    public float delay;
    
    IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        GetComponent<Animator>().SetTrigger("Start");
    }
}
