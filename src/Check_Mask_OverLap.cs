/*
 * Sets the shared GameManager.isMaskOverride flag while a brush-tagged collider overlaps this
 * trigger, and clears it when that collider leaves.
 */
using UnityEngine;

public class Check_Mask_OverLap : MonoBehaviour
{

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "brush")
        {
            GameManager.Instance.isMaskOverride = true;  
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "brush")
        {
            GameManager.Instance.isMaskOverride = false;
        }
    }
}
