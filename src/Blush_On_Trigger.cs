/*
 * Counts blush-tagged objects entering the trigger, turning off each one's mask and collider; past
 * endVal it plays praise, particles and a sound, and restarts the count.
 */
using UnityEngine;

public class Blush_On_Trigger : MonoBehaviour
{
    public int count;
    public int endVal;
    public ParticleSystem ps;
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "blush")
        {
            count++;
            col.gameObject.GetComponent<SpriteMask>().enabled = false;
            FindObjectOfType<SceneTwo>().a = true;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            // Strictly greater: with endVal 3, the fourth blush sets this off.
            if (count > endVal)
            {
                TS.Sound_Manager.Good_Job();
                count = 0;
                ps.Play();
                TS.Sound_Manager.Play_Sound("taske");
            }
        }
    }
}
