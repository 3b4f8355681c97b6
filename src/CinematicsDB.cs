/*
 * Holds, as an asset, a list of cinematics, each pairing a video clip with a sprite and an end
 * sprite.
 */
using UnityEngine.Video;
using UnityEngine;

[System.Serializable]
public class Cinematic
{
	public VideoClip cinematic;
	public NonPreloadAssetSprite sprite;
	public NonPreloadAssetSprite endSprite;
}


public class CinematicsDB : ScriptableObject
{
	public Cinematic[] cinematics;
}
