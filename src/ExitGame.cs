using UnityEngine;

public class ExitGame : MonoBehaviour {

    public void Clicked() {
        Application.Quit();
    }
	
	// Update is called once per frame
	void Update () {        
        // Escape quits at once while it is held, without confirmation.
        if (Input.GetKey(KeyCode.Escape)) {
            Application.Quit();
        }
	}
}
