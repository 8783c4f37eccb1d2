/*
 * Drives SceneOne's face sprites from trigger contacts, matched by exact object name: when
 * collider_f or sponge enters, the lips switch to sprite 0 and the eyes close, and when either
 * leaves, the lips switch to sprite 3 and the eyes open.
 */
using UnityEngine;

public class New_Trigger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "collider_f")
        {
            FindObjectOfType<SceneOne>().Lips_And_Eyes(0, true);
        }
        else if (col.gameObject.name == "sponge")
        {
            FindObjectOfType<SceneOne>().Lips_And_Eyes(0, true);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "collider_f")
        {
            FindObjectOfType<SceneOne>().Lips_And_Eyes(3, false);
        }
        else if (col.gameObject.name == "sponge")
        {
            FindObjectOfType<SceneOne>().Lips_And_Eyes(3, false);
        }
    }
}
