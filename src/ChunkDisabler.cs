/*
 * At start, collects the scene's instances of the listed behaviour types whose renderers lie
 * inside this object's box collider, skipping any without renderers or on ignored layers, then
 * disables the collider and keeps its bounds. Each frame it tests those bounds against the main
 * camera's frustum and switches the collected behaviours on or off only when visibility changes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Odium.Common;

[RequireComponent(typeof(BoxCollider))]
public class ChunkDisabler : MonoBehaviour
{
    public Type[] disableScripts = new Type[] { typeof(ScaleWobble), typeof(RotateSelf), typeof(Wiggle) };
    public LayerMask ignoreLayers;
    
    BoxCollider boundingBoxCollider;
    Plane[] planes;
    Bounds totalBounds;
    
    MonoBehaviour[] allScripts;
    bool visibleState = true;
    
	void Start ()
    {
        boundingBoxCollider = GetComponent<BoxCollider>();
        List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        List<Renderer> renderers = new List<Renderer>(); 

        for (int i=0;i<disableScripts.Length;i++)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>(FindObjectsOfType(disableScripts[i]) as MonoBehaviour[]);
            bool modified = false;
            for(int j=0;j<found.Count;j++)
            {
                Renderer[] list = found[j].gameObject.GetComponentsInChildren<Renderer>();
                // The layer test holds when the object's layer bit is already in ignoreLayers.
                // Example: mask 33 and layer 5 give 33 | 32 = 33, equal to the mask, so the object
                // is dropped.
                if(list.Length == 0 || ignoreLayers == (ignoreLayers | (1 << found[j].gameObject.layer)))
                {
                    // Decrementing j keeps the loop on the element that shifted into this slot
                    // after RemoveAt.
                    found.RemoveAt(j);
                    j--;
                    continue;
                }
                Bounds scriptBounds = list[0].bounds;

                for(int k=1;k<list.Length;k++)
                {
                    scriptBounds.Encapsulate(list[k].bounds);
                }

                // Only the centre of the combined renderer bounds must be inside the box, so
                // objects may overhang it.
                if(!boundingBoxCollider.bounds.Contains(scriptBounds.center))
                {
                    found.RemoveAt(j);
                    j--;
                    continue;
                }

                renderers.AddRange(list);
            }
            scripts.AddRange(found);
        }
        allScripts = scripts.ToArray();
        // The box is stored as fixed bounds before the collider is switched off and no longer
        // takes part in physics.
        totalBounds = boundingBoxCollider.bounds;
        boundingBoxCollider.enabled = false;
    }
    
    void Update ()
    {
        planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        bool inside = GeometryUtility.TestPlanesAABB(planes, totalBounds);
        // Acts only on changes; since visibleState starts true, nothing is toggled until the box
        // first leaves the view.
        if(visibleState && !inside)
        {
            SetChildrenActive(false);
        }
        else if(!visibleState && inside)
        {
            SetChildrenActive(true);
        }
        visibleState = inside;
    }
    
    void SetChildrenActive (bool enable)
    {
        for(int i=0; i<allScripts.Length; i++)
        {
            allScripts[i].enabled = enable;
        }
    }
}
