/*
 * Counts mask pieces wiped by a dragged brush point and ends the lemon or strawberry wipe step
 * once enough are revealed. The branch is chosen by this object's name. Each masked_object hit
 * turns that piece's SpriteMask on and its BoxCollider off, so the piece counts only once. On
 * completion the count resets, the parent's Drag is removed, and scene objects found by name are
 * moved or enabled to start the next step.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TS;
using UnityEngine;

public class Brush_Trigger : MonoBehaviour
{

    public int countMaske;
    /// <summary>
    /// Declared as a coroutine so the strawberry branch can pause between its tweens; Unity runs it
    /// on each trigger entry.
    /// </summary>
    private IEnumerator OnTriggerEnter(Collider col)
    {

        if (gameObject.transform.name=="point_lemon")
        {
        if (col.gameObject.tag == "masked_object")
        {
           Sound_Manager.Play_Sound("drag_towel");
            countMaske++;   
            col.gameObject.GetComponent<SpriteMask>().enabled = true;
            col.gameObject.GetComponent<BoxCollider>().enabled = false;

            // The test is strictly greater, so completion happens on the 73rd piece.
            if(countMaske > 72)
                {
                    Sound_Manager.Taske_Complete();
                countMaske = 0;
                Destroy(transform.parent.GetComponent<Drag>());

                    transform.parent.transform.position = GameManager.Instance.oldPosition;
                    GameObject.Find("face_lemon").GetComponent<SpriteRenderer>().enabled = false;
                    transform.parent.transform.parent.transform.DOMove(new Vector2(6.94f, -2.22f), 1f).SetEase(Ease.InBack);
                    GameObject.Find("shower2").GetComponent<Item_In_Spring>().enabled = true;

                }
        }


        }

       else if(gameObject.transform.name == "point_strawberry")
        {
            if (col.gameObject.tag == "masked_object")
            {
                Sound_Manager.Play_Sound("drag_towel");
                countMaske++;
                col.gameObject.GetComponent<SpriteMask>().enabled = true;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;

                // Needs 276 pieces, by the same strictly-greater rule.
                if (countMaske > 275)
                {
                    FindObjectOfType<SceneOne>().Steam_Bubbles.SetActive(false);

                    Sound_Manager.Taske_Complete();
                    countMaske = 0;
                    Destroy(transform.parent.GetComponent<Drag>());
                     transform.parent.transform.position = GameManager.Instance.oldPosition;
                    GameObject.Find("face_strawbery").GetComponent<SpriteRenderer>().enabled = false;
                    transform.parent.transform.parent.transform.DOMove(new Vector2(6.94f, -2.22f), 1f).SetEase(Ease.InBack);
                    // The 0.1 s and 0.2 s waits stagger the following tweens after the parent
                    // starts moving.
                    yield return new WaitForSeconds(0.1f);
                    GameObject.Find("Set_4").transform.DOMove(new Vector2(-25, 0), 1f).SetEase(Ease.OutBack);
                    yield return new WaitForSeconds(0.2f);
                    GameObject.Find("towel_folded").transform.DOMove(new Vector2(-2.98f, -2.27f), 1f);
                    GameObject.Find("towel_folded").tag = "towel_folded3";

                    GameObject.Find("shower3").GetComponent<Item_In_Spring>().enabled = true;

                }
            }

        }
        



    }
}
