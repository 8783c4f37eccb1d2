/*
 * Handles what happens when a tool enters or leaves another object, working through face-wash
 * bubbles, three towel passes, pimples and hairs. OnTriggerEnter is one else-if chain: any
 * collider tagged shampoo_bubble takes the first branch, and otherwise the branch is chosen by
 * this object's tag or name. Each branch counts hits in its own field and, once past a limit,
 * resets the count, stops the tool, moves it away and enables Item_In_Spring on the next item.
 * OnTriggerExit switches the bubble animation off and restores the pimple state. BgSoundScript
 * keeps one persistent instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using DG.Tweening.Plugins;
using UnityEngine.Advertisements;

public class Trigger : MonoBehaviour
{
    #region variable Setup
    // Count Variable For ShampooBubbles
    int countShampooBubble;
    // Count Variable For WaterDrops
    int countWaterDrops;
    // Count Variable For Pinples
    int countPinples;
    // Count Variable For Hairs
    int countHairs;
    #endregion
    #region Unity Events 
    // Use this for initialization
    void Start () {}
     #endregion
    /// <summary>
    /// A coroutine, so the yields below delay later steps without blocking the frame.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        #region SceneOne
        // Shampoo Bubbles Collision Handling
        if (col.gameObject.tag == "shampoo_bubble")
        {
            TS.Sound_Manager.Play_Sound("Ketchup");
            GameObject.Find("FaceWash_Drops").GetComponent<Animator>().enabled = true;
            GameObject.Find("FaceWash_Drops").GetComponent<Animator>().Play("New Animation8");

            // Bubbles take two touches: one with alpha 0.2 is raised to 0.5 on the first entry and
            // counted on the next, when alpha is at least 0.5.
            float tempColorAlpha =  col.gameObject.GetComponent<SpriteRenderer>().color.a;
            if (tempColorAlpha < 0.5f)
            {
                col.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            }
            else
            {
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                countShampooBubble++;
                Debug.Log(countShampooBubble + " count Bubbles....");
                col.gameObject.GetComponent<SpriteRenderer>().color = Color.white;
                // Condition For Bubbles Count
                if (countShampooBubble > 77)
                {
                    if (this.gameObject.GetComponent<PopUp>())
                    {
                        this.gameObject.GetComponent<PopUp>().enabled = false;
                    }
                    TS.Sound_Manager.Taske_Complete();
                    // Sets the object named inid to sorting order -50 for the next step.
                    GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder = -50;
                    countShampooBubble = 0;
                    GameObject.Find("shower").GetComponent<Item_In_Spring>().enabled = true;
                    GameObject FaceWashDrops = FindObjectOfType<SceneOne>().FaceWash_Drops;
                    // For Enabling Child Colliders Of Bubbles
                    for (int i = 0; i < FaceWashDrops.transform.childCount; i++)
                    {
                        // Every child of FaceWash_Drops gets its BoxCollider back, so those
                        // children can raise trigger events again.
                        FaceWashDrops.transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
                    }
                    // For Removing Drag Script To Disable User Interaction
                    Destroy(this.gameObject.GetComponent<Drag>());
                    // Telling Mask To Play Its Water Drop Animation
                    GameObject.Find("FaceWash_Drops").GetComponent<Animator>().enabled = true;
                    GameObject.Find("FaceWash_Drops").GetComponent<Animator>().Play("New Animation8");
                    // With its own collider off, this tool raises no further trigger events.
                    this.gameObject.GetComponent<BoxCollider>().enabled = false;
                    // To Place Mask At Old Position
                    this.gameObject.transform.position = GameManager.Instance.oldPosition;
                }
            }
        }
        #endregion

        #region Scene2
        // Towel Clean ing Handling
        else if (this.gameObject.transform.tag == "towel_folded1")
        {
            // Like the bubbles, a drop takes two touches, but once counted its alpha drops to 0 so
            // it disappears.
            if (col.gameObject.tag == "water_drop")
            {
                TS.Sound_Manager.Play_Sound("drag_towel");
                // Alpha Check and Opacity Made 0
                float tempColorAlpha = col.gameObject.GetComponent<SpriteRenderer>().color.a;
                if (tempColorAlpha < 0.5f)
                {
                    col.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                }
                else
                {
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    col.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    countWaterDrops++;
                    // The tenth counted drop finishes this towel pass.
                    if (countWaterDrops > 9)
                    {
                        TS.Sound_Manager.Taske_Complete();
                        if (this.gameObject.GetComponent<PopUp>())
                        {
                            Debug.Log("hereereeeeeeee");
                            this.gameObject.GetComponent<PopUp>().enabled = false;
                        }
                        countWaterDrops = 0;
                        // Turns dragging off through the Drag flag, unlike the bubble and pimple
                        // branches, which destroy the component.
                        this.gameObject.GetComponent<Drag>().shouldDrag = false;
                        this.gameObject.transform.DOMove(GameManager.Instance.oldPosition, 0.3f).SetEase(Ease.OutBack);
                        // Activate's Next Object
                        FindObjectOfType<SceneOne>().lemon_Maske.SetActive(true);
                        yield return new WaitForSeconds(0.1f);
                        // Retagging makes this towel's next drop contacts take the towel_folded2
                        // branch. The count was reset above, so that pass also needs 10 drops.
                        this.gameObject.tag = "towel_folded2";
                        GameObject.Find("lemon_bowl").GetComponent<Item_In_Spring>().enabled = true;
                        GameObject.Find("lemon_mask").GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }
        }
        // Towel Clean ing Handling
        else if (this.gameObject.transform.tag == "towel_folded2")
        {
            if (col.gameObject.tag == "water_drop")
            {
                TS.Sound_Manager.Play_Sound("drag_towel");
                // This branch and towel_folded3 disable PopUp on every drop contact, while
                // towel_folded1 does it only when the pass completes.
                if (this.gameObject.GetComponent<PopUp>())
                {
                    this.gameObject.GetComponent<PopUp>().enabled = false;
                }
                // Alpha Check and Opacity Made 0
                float tempColorAlpha = col.gameObject.GetComponent<SpriteRenderer>().color.a;
                if (tempColorAlpha < 0.5f)
                {
                    col.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                }
                else
                {
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    col.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    countWaterDrops++;
                    if (countWaterDrops > 9)
                    {
                        TS.Sound_Manager.Taske_Complete();
                        if (this.gameObject.GetComponent<PopUp>())
                        {
                            this.gameObject.GetComponent<PopUp>().enabled = false;
                        }
                        countWaterDrops = 0;
                        this.gameObject.GetComponent<Drag>().shouldDrag = false;
                        yield return new WaitForSeconds(0.1f);
                        // Parks the towel at the fixed point (-9, -2.27) rather than at
                        // GameManager's oldPosition.
                        this.gameObject.transform.DOMove(new Vector2(-9, -2.27f), 0.3f).SetEase(Ease.OutBack);
                        // Activate's Next Object
                        GameObject.Find("steamer").GetComponent<Item_In_Spring>().enabled = true;
                    }
                }
            }
        }
        // Towel Clean ing Handling
        else if (this.gameObject.transform.tag == "towel_folded3")
        {
            if (col.gameObject.tag == "water_drop")
            {
                TS.Sound_Manager.Play_Sound("drag_towel");
                if (this.gameObject.GetComponent<PopUp>())
                {
                    this.gameObject.GetComponent<PopUp>().enabled = false;
                }
                // Alpha Check and Opacity Made 0
                float tempColorAlpha = col.gameObject.GetComponent<SpriteRenderer>().color.a;
                if (tempColorAlpha < 0.5f)
                {
                    col.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                }
                else
                {
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    col.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    countWaterDrops++;
                    if (countWaterDrops > 9)
                    {
                        TS.Sound_Manager.Taske_Complete();
                        countWaterDrops = 0;
                        this.gameObject.GetComponent<Drag>().shouldDrag = false;
                        // First moves to oldPosition over 0.3 s, then after the 0.3 s wait moves
                        // on to (-10, -2.27), so the two tweens run back to back.
                        this.gameObject.transform.DOMove(GameManager.Instance.oldPosition, 0.3f).SetEase(Ease.OutBack);
                        // Activate's Next Object
                        GameObject.Find("tweezer_open").GetComponent<Item_In_Spring>().enabled = true;
                        yield return new WaitForSeconds(0.3f);
                        this.gameObject.transform.DOMove(new Vector2(-10, -2.27f), 0.3f).SetEase(Ease.OutBack);
                    }
                }
            }
        }
        #endregion

        #region Scene3
        // Pimple Removal Handling
        else if (this.gameObject.transform.name == "pimple_collider")
        {
            if (col.gameObject.transform.tag == "pinple")
            {
                // Called with (2, true) on every pimple. Every one of them reaches the (1, false)
                // call 0.5 s later.
                FindObjectOfType<SceneOne>().Lips_And_Eyes(2,true);
                TS.Sound_Manager.Play_Sound("scream");
                countPinples++;
                Destroy(col.gameObject);
                // Passes on the eighth pimple. That pimple also gets (3, false) at once, then
                // after the 0.3 s and 0.5 s waits it reaches (1, false).
                if (countPinples > 7)
                {
                    FindObjectOfType<SceneOne>().Lips_And_Eyes(3, false);
                    TS.Sound_Manager.Taske_Complete();
                    countPinples = 0;
                    // Drag sits on the parent, so the whole tool is locked and moved back.
                    Destroy(this.gameObject.transform.parent.GetComponent<Drag>());
                    this.gameObject.transform.parent.DOMove(GameManager.Instance.oldPosition, 0.3f).SetEase(Ease.OutBack);
                    yield return new WaitForSeconds(0.3f);
                    // Slides Set_3 to (-25, 0) over one second once the tool has returned.
                    GameObject.Find("Set_3").transform.DOMove(new Vector2(-25, 0), 1f).SetEase(Ease.OutBack);
                    GameObject.Find("tray").GetComponent<Item_In_Spring>().enabled = true;
                }
                yield return new WaitForSeconds(0.5f);
                FindObjectOfType<SceneOne>().Lips_And_Eyes(1, false);
            }
        }

        // Hair Removal Handling
        else if (this.gameObject.transform.name == "t_collider")
        {
            if (col.gameObject.tag == "hair")
            {
                TS.Sound_Manager.Play_Sound("scream");
                countHairs++;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                // The hair loses its collider, so it can't count twice, and falls under the added
                // Rigidbody until it is destroyed 3 s later.
                col.gameObject.AddComponent<Rigidbody>();
                // The 15th hair ends the scene. Its coroutine waits 0.5 s here before the 3 s
                // wait, so that hair is destroyed at 3.5 s.
                if (countHairs > 14)
                {
                    TS.Sound_Manager.Taske_Complete();
                    countHairs = 0;
                    Destroy(this.gameObject.transform.parent.gameObject.GetComponent<Drag>());
                    this.gameObject.transform.parent.transform.DOMove(new Vector2(10, -2.37f), 1f).SetEase(Ease.OutBack);
                    yield return new WaitForSeconds(0.5f);
                    Debug.Log("scene complete....");
                    TS.Sound_Manager.Scene_Complete();
                    // Shows the Next object held by SceneOne.
                    FindObjectOfType<SceneOne>().Next.SetActive(true);

                }

                yield return new WaitForSeconds(3f);
                Destroy(col.gameObject);
            }
        }
        #endregion
    }
    /// <summary>
    /// The first check runs for any object with this script. On the object named sponge, the second
    /// check runs too, so leaving a bubble makes two Play_Sound calls with different arguments.
    /// </summary>
    void OnTriggerExit(Collider col)         // Scene 1 Handling
    {
        if (col.gameObject.tag == "shampoo_bubble")
        {
            GameObject.Find("FaceWash_Drops").GetComponent<Animator>().enabled = false;
            TS.Sound_Manager.Play_Sound("Ketchup");
        }
        if(this.gameObject.transform.name == "sponge")
        {
            if (col.gameObject.tag == "shampoo_bubble")
            {
                GameObject.Find("FaceWash_Drops").GetComponent<Animator>().enabled = false;
                TS.Sound_Manager.Play_Sound("Ketchup",0);

            }
        }
        if (this.gameObject.transform.name == "pimple_collider")
        {
            if (col.gameObject.transform.tag == "pinple")
            {
                // Leaving a pimple calls Lips_And_Eyes(3, false), the same call made when the
                // eighth pimple is removed.
                FindObjectOfType<SceneOne>().Lips_And_Eyes(3, false);
            }
        }
    }
}
/// <summary>
/// Keeps a single object alive across scene loads.
/// </summary>
public class BgSoundScript : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every copy and set by the first Start that runs.
    /// </summary>
    static BgSoundScript instance;
    void Start()
    {
        // Keeps the first copy alive across scene loads; the copy made when its scene is loaded
        // again is removed.
        if (instance)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {

    }
}
