/*
 * Loads build index 0 for Home, or reloads the current scene for Replay.
 */
using UnityEngine;

public class Home_Replay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void Home () {
        Application.LoadLevel(0);
	}
    void Replay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
