/*
 * Exposes only an AudioSource field for the inspector and defines no behavior.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour {
	public AudioSource audio;
}
