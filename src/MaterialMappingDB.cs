using System;
using UnityEngine;

/// <summary>
/// Container for mappings between materials and their texture alternatives.
/// </summary>
[Serializable]
public class MaterialMappingDB : ScriptableObject
{
    public MaterialMapping[] materialMappings;
}

/// <summary>
/// Non preload asset, with utility functions to load and unload them manually
/// </summary>
/// <typeparam name="AssetType">The type of non preload asset</typeparam>
[Serializable]
public class NonPreloadAsset<AssetType> where AssetType : UnityEngine.Object
{
    /// <summary>
    /// Guid of this asset
    /// </summary>
    public string guid;

    /// <summary>
    /// Path to this asset
    /// </summary>
    public string path;

    /// <summary>
    /// Reference to instance of this assets, if there is any
    /// </summary>
    private AssetType loaded;

    /// <summary>
    /// Path the current asset was loaded from, so changing path forces a fresh load.
    /// </summary>
    private string loadedPath;

    /// <summary>
    /// Number of references that has requested this specific asset, we unload on zero
    /// </summary>
    private int referenceCount;

    /// <summary>
    /// Gets this asset, loading it if necessary.
    /// </summary>
    /// <returns></returns>
    public AssetType GetAsset()
    {
        // Unity's null check also treats a destroyed asset as missing, so it is loaded again.
        if (loaded == null || loadedPath != path)
        {
            // Only paths under Assets/Resources/ can be loaded. The part after it, cut at the
            // first dot, is the Resources name: "Assets/Resources/Sprites/Icon.png" loads
            // "Sprites/Icon".
            var parts = path.Split(new string[] { "Assets/Resources/" }, 2, StringSplitOptions.None);

            if (parts.Length == 2)
            {
                loaded = Resources.Load<AssetType>(parts[1].Split(new string[] { "." }, StringSplitOptions.None)[0]);
                loadedPath = path;
            }
            else
            {
                Debug.LogError("Failed loading non-resource asset " + parts[0]);
                return null;
            }
        }

        // Every successful call, cached or not, counts as one reference that Dispose must balance;
        // a failed call adds none.
        referenceCount++;

        return loaded;
    }

    /// <summary>
    /// Decreases the load reference count
    /// <para/> Will unload the asset if reference count reaches zero
    /// </summary>
    public void Dispose()
    {
        referenceCount--;

        // Unloads only at exactly zero, so each GetAsset needs one matching Dispose.
        if (referenceCount == 0)
        {
            Unload();
        }
    }

    /// <summary>
    /// Only drops the held reference; the next GetAsset loads again.
    /// </summary>
    protected void Unload()
    {
        loaded = null;
    }
}

/// <summary>
/// Non preload asset for <see cref="Sprite"/>s
/// </summary>
[Serializable]
public class NonPreloadAssetSprite : NonPreloadAsset<Sprite>
{
}


/// <summary>
/// Non preload asset for <see cref="GameObject"/>s
/// </summary>
[Serializable]
public class NonPreloadAssetGameObject : NonPreloadAsset<GameObject>
{
}

/// <summary>
/// Non preload asset for <see cref="AudioClip"/>s
/// </summary>
[Serializable]
public class NonPreloadAssetAudioClip : NonPreloadAsset<AudioClip>
{
}
