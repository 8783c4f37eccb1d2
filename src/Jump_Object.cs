/*
 * At start, plays one linear jump tween after delay, either to a fixed position, to a target
 * Transform's position, or both when both flags are set.
 */
using UnityEngine;
using DG.Tweening;


public class Jump_Object : MonoBehaviour {

    public float delay;
    public float time;
    public float jump;
    public Vector2 position;
    public Transform trans_position;
    public bool usePosition, useTransform;
    void Start()
    {
        if (usePosition)
        {
            gameObject.transform.DOJump(position, jump, 1, time).SetDelay(delay).SetEase(Ease.Linear);
        }
        if (useTransform)
        {
            // The target's position is read once here, so later movement of trans_position is not
            // followed.
            gameObject.transform.DOJump(trans_position.position, jump, 1, time).SetDelay(delay).SetEase(Ease.Linear);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
