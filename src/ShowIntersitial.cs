/*
 * Only logs a fixed debug message when this object's collider is clicked.
 */
using UnityEngine;

public class ShowIntersitial : MonoBehaviour {

	void OnMouseDown () {
        Debug.Log("yes baby");
    }
}
