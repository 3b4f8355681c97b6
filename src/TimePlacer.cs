/*
 * At start, places one copy of originalObject per coinTimes entry at the x that LevelEdit computes
 * for that time, at y 0, and parents it to this object.
 */
using UnityEngine;

public class TimePlacer : MonoBehaviour
{
    public float[] coinTimes;
    public GameObject originalObject;
    LevelEdit levelEdit;
    
    void Start()
    {
        levelEdit = FindObjectOfType<LevelEdit>();
        for(int i=0; i<coinTimes.Length; i++)
        {
            // TimeToXCoord measures from the OdiumBase's current x, so the results depend on
            // whether LevelEdit has already moved it.
            GameObject coin = Instantiate(originalObject, new Vector2(levelEdit.TimeToXCoord(coinTimes[i]),0), Quaternion.identity);
            coin.transform.parent = transform;
        }
    }
    
    void Update ()
    {
        
    }
}
