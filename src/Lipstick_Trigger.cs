/*
 * Counts lipstick-tagged mask pieces entering this trigger, hiding each SpriteMask, disabling its
 * collider and setting SceneTwo.b. Once count exceeds endVal it plays praise, a sound and
 * particles, and resets.
 */
using UnityEngine;

public class Lipstick_Trigger : MonoBehaviour
{
    public int count;
    public int endVal;
    // Use this for initialization
    void Start()
    {

    }
    public ParticleSystem ps;
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "lipstick")
        {
            count++;
            col.gameObject.GetComponent<SpriteMask>().enabled = false;
            FindObjectOfType<SceneTwo>().b = true;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            // With endVal 10, the 11th piece completes the step.
            if (count > endVal)
            {
                TS.Sound_Manager.Nice();
                count = 0;
                ps.Play();
                TS.Sound_Manager.Play_Sound("taske");

            }
        }
    }
}
