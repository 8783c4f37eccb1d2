using UnityEngine;

public class Set_Camer_Ratio : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Forces a 3:2 view whatever the device screen shape, so edges may stretch or get cut off.
        Camera.main.aspect = 1.5f;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
