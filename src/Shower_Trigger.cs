/*
 * Reacts to objects entering this trigger and runs each reaction as a coroutine, choosing it by
 * this object's own name. On collider_s1, each shampoo_bubble is switched off, made to fall and
 * destroyed, and after more than 77 are counted the shower is locked and returned, Set_1 slides
 * away and the towel is enabled. On collider_s2 and collider_s3, the lemon and strawberry masks
 * start animating, and the strawberry also clears the cucumber trays. The count is a per-instance
 * field, so every object carrying this script keeps its own tally.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

//This script handles all the shower collliders interaction with HairMask objects.
public class Shower_Trigger : MonoBehaviour
{
    #region variable Setup
    // Count Variable To see Shampoo Colliders
    int count;
    #endregion
    #region Unity Events 
    // Use this for initialization
    void Start () {}
    #endregion

    IEnumerator OnTriggerEnter(Collider col)
    {
        if (this.gameObject. transform.name == "collider_s1")
        {
            if (col.gameObject.tag == "shampoo_bubble")
            {
                // Turning the collider off first stops the same bubble from entering again and
                // being counted twice during the two waits.
                col.transform.GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(1f);

                // An added Rigidbody uses gravity by default, so the bubble falls for one second
                // before it is destroyed.
                col.transform.gameObject.AddComponent<Rigidbody>();
                yield return new WaitForSeconds(1f);

                Destroy(col.gameObject);
                // Each bubble is counted two seconds after it enters, and several of these
                // coroutines can be running at once.
                count++;
                // Telling Mask To Play Its Water Drop Animation
                FindObjectOfType<SceneOne>().Water_Drops.SetActive(true);
                // Passes on the 78th destroyed bubble.
                if (count > 77)
                {
                    TS.Sound_Manager.Taske_Complete();
                    count = 0;

                    GameObject.Find("shower").GetComponent<BoxCollider>().enabled = false;
                    // To Remove Drag Script To Disable User Interaction
                    Destroy(GameObject.Find("shower").GetComponent<Drag>());
                    // To Place Mask At Old Position
                    GameObject.Find("shower").transform.position = GameManager.Instance.oldPosition;
                    // Camera Translation For Next Mask
                    GameObject.Find("shower").transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Stop();
                    // The slide starts after 2 s and lasts 1 s, so it ends at 3 s, while the wait
                    // below ends at 2.5 s and the towel is enabled during the slide.
                    GameObject.Find("Set_1").transform.DOMove(new Vector2(-11,0f), 1f).SetEase(Ease.InBack).SetDelay(2f);
                    yield return new WaitForSeconds(2.5f);
                    // Adding Drag Component To Next Object
                    GameObject.Find("towel_folded").GetComponent<Item_In_Spring>().enabled = true;
                }
            }
        }
        if (this.gameObject.transform.name == "collider_s2")
        {
            if (col.gameObject.name == "lemon_mask")
            {
                col.gameObject.GetComponent<Animator>().enabled = true;
            }
        }
        if (this.gameObject.transform.name == "collider_s3")
        {
            if (col.gameObject.name == "strawberry_mask")
            {
                col.gameObject.GetComponent<Animator>().enabled = true;
                yield return new WaitForSeconds(0.8f);
                // GameObject.Find returns null when no active object has that name, so a tray that
                // is already gone is skipped.
                if (GameObject.Find("cucmber_tray1"))
                {
                    GameObject.Find("cucmber_tray1").AddComponent<Rigidbody>();
                    GameObject.Find("cucmber_tray1").GetComponent<SpriteRenderer>().DOFade(0, 0.2f);
                }
                if (GameObject.Find("cucmber_tray2"))
                {
                    GameObject.Find("cucmber_tray2").AddComponent<Rigidbody>();
                    GameObject.Find("cucmber_tray2").GetComponent<SpriteRenderer>().DOFade(0, 0.2f);
                }
                // Gives the trays one second to fall after their 0.2 s fade before they are
                // removed.
                yield return new WaitForSeconds(1f);
                Destroy(GameObject.Find("cucmber_tray1"));
                Destroy(GameObject.Find("cucmber_tray2"));
            }
        }
    }
    /// <summary>
    /// Leaving only stops the lemon animation on an object named "shower2".
    /// </summary>
    void OnTriggerExit(Collider col)         
    {
        if (this.gameObject.transform.name == "shower2")
        {
            if (col.gameObject.name == "lemon_mask")
            {
                col.gameObject.GetComponent<Animator>().enabled = false;
            }
        }
    } 
}
