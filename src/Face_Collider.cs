/*
 * Runs targetAnime and shifts capTransform while targetObject stays in this trigger, and undoes
 * both when it leaves.
 */
using UnityEngine;

public class Face_Collider : MonoBehaviour
{
    public GameObject targetObject;
    public Animator targetAnime;
    public Transform capTransform;

    // Use this for initialization
    private void Start()
    {
    }

    /// <summary>
    /// OnTriggerStay fires on every physics step during the overlap, so the click sound is
    /// requested on each step, not once.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject == targetObject)
        {
            targetAnime.enabled = true;
            capTransform.localPosition = new Vector2(0, -0.4f);
            TS.Sound_Manager.Click(2);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject == targetObject)
        {
            targetAnime.enabled = false;
            capTransform.localPosition = Vector2.zero;
        }
    }
}
