/*
 * Component holding an odium object and an audio source, with no behaviour.
 */
using UnityEngine;

public class FastForward : MonoBehaviour
{

    public GameObject odium;
    public AudioSource audio;
}
