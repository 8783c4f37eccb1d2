using UnityEngine;

public class SceneFive : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // GetKey is true on every frame the key is held, so the load can be requested again before
        // the scene changes; in the first build scene the index would be -1.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
	}
}
