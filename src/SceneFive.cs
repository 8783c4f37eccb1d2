using UnityEngine;

public class SceneFive : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // GetKeyDown is true only on the frame the key is pressed, so one press goes back one
        // scene; in the first build scene the index would be -1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
	}
}
