/*
 * While enabled, pulses the object's scale toward (xVal, yVal) and back with an endless iTween
 * ping-pong loop; on disable, it stops iTween on the object and restores the earlier scale.
 */
using UnityEngine;

public class PopUp : MonoBehaviour {

    public float speed;
    public float xVal;
    public float yVal;
    Vector3 oldScale;
    // Use this for initialization
    void OnEnable()
    {
        // Captured before the tween starts, so OnDisable can return to the resting scale.
        oldScale = gameObject.transform.localScale;
        iTween.ScaleTo(gameObject, iTween.Hash("x", xVal, "y", yVal, "speed", speed, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnDisable()
    {
        Debug.Log(gameObject.name + " disable");
        iTween.Stop(gameObject);
        gameObject.transform.localScale = oldScale;
    }
}
