/*
 * At start, creates numChunks children from chunkPrefab laid out along world x, chunkSize apart,
 * named 1, 2, … and scaled chunkSize wide and 200 high and deep.
 */
using UnityEngine;

public class GenerateChunks : MonoBehaviour
{
    public float chunkSize;
    public int numChunks;
    public GameObject chunkPrefab;
    
    void Start()
    {
        for(int i=0;i<numChunks;i++)
        {
            // Example: chunkSize 10 puts the chunks at x offsets 0, 10, 20 …, so each chunk's
            // width matches its spacing.
            GameObject go = Instantiate(chunkPrefab, transform.position + Vector3.right * chunkSize * i, Quaternion.identity, transform);
            go.name = (i + 1).ToString();
            go.transform.localScale = new Vector3(chunkSize, 200, 200);
        }
    }
    
    void Update ()
    {
        
    }
}
