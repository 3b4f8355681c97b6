/*
 * Wraps playing the assigned AudioSource in a public method that others can call.
 */
using UnityEngine;

public class Countdown : MonoBehaviour
{
    public AudioSource audioSource;

    public void PlaySound()
    {
        audioSource.Play();
    }
}
