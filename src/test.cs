using UnityEngine;
using DG.Tweening;

//This script spawns an object under the pointer wherever no collider is hit.
[RequireComponent(typeof(BoxCollider))]
public class test : MonoBehaviour {

	/// <summary>
	/// screenPoint is never set, so its z is 0 when passed to ScreenToWorldPoint.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 offset;
    GameObject RayCastObject;
    public GameObject DPM; 
    // Use this for initialization
    void Start () {
		// Started here so DOTween is ready before any tween in the scene.
		DOTween.Init();
        // Creates an empty object in the scene that nothing else here uses.
        RayCastObject = new GameObject();
    }

    void FixedUpdate()
    {
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit RayHit;
            // Spawns only where the ray meets no collider within 100 units, so taps on items never
            // spawn.
            if (!Physics.Raycast(ray, out RayHit, 100))
            {
                offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

                // One copy for each press of the button.
                Instantiate(DPM, new Vector3(offset.x, offset.y, 0), Quaternion.identity);
            }
        }
    }
}
