/*
 * Holds placement settings (prefab, key, coin count and a collision flag) and, when reset in the
 * editor, fills odiumBase from the scene if it is empty; it also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObjectPlacer : MonoBehaviour
{
    [Tooltip("It will modify on scene change.")]
    public int CoinsInLevel = 0;
    public GameObject originalObject;
    public KeyCode key;
    public OdiumBase odiumBase;

    public bool ignoreCollisionOnInstantiation = false;

    void Reset()
    {
        if (!odiumBase)
        {
            odiumBase = FindObjectOfType<OdiumBase>();
        }
    }
}
