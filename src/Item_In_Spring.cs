using UnityEngine;
using DG.Tweening;

/// <summary>
/// Tweens the object to pos when it starts; z is dropped, so a Vector2 target sets z to 0.
/// </summary>
public class Item_In_Spring : MonoBehaviour {

	// Use this for initialization
    public Vector3 pos;
    public float time,delay;
	void Start () {
        // Start runs when the component is first enabled, so enabling this later starts the tween
        // at that moment.
        gameObject.transform.DOMove(new Vector2(pos.x, pos.y), time).SetEase(Ease.OutBack).SetDelay(delay);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
