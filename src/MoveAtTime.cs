/*
 * Runs in edit mode as well, and finds the scene's MusicSource at Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MoveAtTime : MonoBehaviour
{

    public float TimeStarting;
    public MusicSource source;

    
	void Start () {

        source = FindObjectOfType<MusicSource>();
	}

   
}
