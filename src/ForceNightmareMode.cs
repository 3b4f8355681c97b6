/*
 * Sets the shared nightmare flag to true whenever this object awakes.
 */
using UnityEngine;

public class ForceNightmareMode : MonoBehaviour {

    void Awake()
    {
        DataProvider.Instance.persistentData.nightmare = true;
    }
}
