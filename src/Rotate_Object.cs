using UnityEngine;

public class Rotate_Object : MonoBehaviour {
    public float speed;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update () {
        // The negative forward axis gives a clockwise turn in the 2D view at speed degrees per
        // second.
        transform.Rotate(-Vector3.forward * Time.deltaTime * speed);
	}
}
