/*
 * While the game is in the Playing state and reported is false, measures each frame's FPS and
 * folds it into a running cumulative average.
 */
using UnityEngine;

public class ReportFPS : MonoBehaviour {

    float currentFrameFPS;
    float currentAvgFPS;
    float avgCumulative = 0;
    int qty = 0;
    bool reported = false;

	// Use this for initialization
	void Start () {
        
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Game.state==Game.State.Playing && !reported)
        {
            // deltaTime is scaled by timeScale, so dividing gives frames per real second: at
            // timeScale 1 and a 0.02 s frame, 50.
            currentFrameFPS = Time.timeScale / Time.deltaTime;
            avgCumulative = UpdateCumulativeMovingAverageFPS(currentFrameFPS);
        }
	}

    private float UpdateCumulativeMovingAverageFPS(float newFPS)
    {
        qty++;
        // Incremental mean: with an average of 50 and a third sample of 56, the result is 50 +
        // (56-50)/3 = 52.
        currentAvgFPS = currentAvgFPS + ((newFPS - currentAvgFPS) / qty);
        return currentAvgFPS;
    }
}
