/*
 * LaunchRocket and LaunchMine spawn one prefab at each of their origins, copying that origin's
 * world position and rotation.
 */
using UnityEngine;

public class FearBossWeapons : MonoBehaviour
{
    public Transform[] rocketOrigins;
    public GameObject rocketPrefab;
    
    public Transform[] mineOrigins;
    public GameObject minePrefab;
    
    void Start () {
        
    }
    
    void Update () {
        
    }

    public void LaunchRocket()
    {

        for (int i = 0; i < rocketOrigins.Length; i++)
        {
            // The copy is created at the prefab's own transform and then moved; the origin is not
            // made its parent, so the rocket does not follow the origin afterwards.
            GameObject rocket = Instantiate(rocketPrefab);

            rocket.transform.position = rocketOrigins[i].position;
            rocket.transform.rotation = rocketOrigins[i].rotation;
        }
    }

    public void LaunchMine()
    {
        for (int i = 0; i < mineOrigins.Length; i++)
        {
            GameObject mine = Instantiate(minePrefab);
            mine.transform.position = mineOrigins[i].position;
            mine.transform.rotation = mineOrigins[i].rotation;
        }
    }

}
