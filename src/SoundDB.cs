using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Menu sounds and the mixer group they play through.
/// </summary>
public class SoundDB : ScriptableObject
{
    public AudioMixerGroup soundsMixer;
    public AudioClip buttonClick;
    public AudioClip buttonSelect;
}
