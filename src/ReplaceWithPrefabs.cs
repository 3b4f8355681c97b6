/*
 * At start, swaps each scene object whose name exactly matches an ObjectNames entry for an
 * instance of the ReplacementObjects entry at the same index, keeping position, rotation, parent
 * and local scale.
 */
using System;
using UnityEngine;

public class ReplaceWithPrefabs : MonoBehaviour
{
    public string[] ObjectNames;
    public GameObject[] ReplacementObjects;
    
    void Start ()
    {
        // The object list is taken once, so the replacements created below are not matched again.
        GameObject[] objects = FindObjectsOfType<GameObject>();
        for(int i=0;i<ObjectNames.Length;i++)
        {
            for(int j=0;j<objects.Length;j++)
            {
                if(objects[j].name.Equals(ObjectNames[i]))
                {
                    // ReplacementObjects needs at least as many entries as ObjectNames, paired by
                    // index.
                    GameObject replacement = Instantiate(ReplacementObjects[i], objects[j].transform.position, objects[j].transform.rotation);
                    replacement.transform.parent = objects[j].transform.parent;
                    // Local scale is copied after parenting so it applies in the same parent space
                    // as the original's.
                    replacement.transform.localScale = objects[j].transform.localScale;
                    Destroy(objects[j]);
                }
            }
        }
    }
    
    void Update ()
    {
        
    }
}
