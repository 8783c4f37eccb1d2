/*
 * Counts eyeshade-tagged mask pieces touched by this trigger. It hides each piece's SpriteMask,
 * disables its collider so it counts once, and sets SceneTwo.d. After more than endVal hits it
 * plays praise, a sound and particles, hides the face eyelashes and close_eyes renderers, and
 * resets the count.
 */
using UnityEngine;

public class EyeShade_Trigger : MonoBehaviour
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
        if (col.gameObject.tag == "eyeshade")
        {
            count++;
            col.gameObject.GetComponent<SpriteMask>().enabled = false;
            FindObjectOfType<SceneTwo>().d = true;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;

            if (count > endVal)
            {
                TS.Sound_Manager.Well_Done();
                count = 0;
                ps.Play();
                TS.Sound_Manager.Play_Sound("taske");

                FindObjectOfType<SceneTwo>().EyeLashesRendererOnFace.enabled = false;
                GameObject.Find("close_eyes").GetComponent<SpriteRenderer>().enabled = false;

            }

        }
    }
}
