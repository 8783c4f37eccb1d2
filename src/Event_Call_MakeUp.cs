/*
 * Holds the step-ending handlers of the makeup sequence, which work on scene objects found by
 * name. Each handler plays the completion sound, strips the Drag component from the tool just
 * used, puts that tool back at GameManager.oldPosition and readies the next tool. The mask
 * handlers also hide their mask and reset the water drops. Disable_Animation switches off this
 * object's Animator.
 */
using DG.Tweening;
using TS;
using UnityEngine;

public class Event_Call_MakeUp : MonoBehaviour
{

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void Shampoo_Drops_End()
    {
        // The collider is disabled as well as Drag being destroyed, so the bottle takes no more
        // mouse input.
        GameObject.Find("facewash_bottle").GetComponent<BoxCollider>().enabled = false;

        Destroy(GameObject.Find("facewash_bottle").GetComponent<Drag>());

        GameObject.Find("facewash_bottle").transform.position = GameManager.Instance.oldPosition;
        GameObject.Find("sponge").transform.DOMove(new Vector2(-0.05f, -2.45f), 1f).SetEase(Ease.OutBack);

        Sound_Manager.Taske_Complete();

    }
    private void End_Lemon_Mask()
    {
        Sound_Manager.Taske_Complete();

        Destroy(GameObject.Find("shower2").GetComponent<Drag>());
        GameObject.Find("shower2").transform.position = GameManager.Instance.oldPosition;
        GameObject.Find("towel_folded").GetComponent<BoxCollider>().enabled = true;
        // Both the collider and shouldDrag are set, so the towel can be grabbed again.
        GameObject.Find("towel_folded").GetComponent<Drag>().shouldDrag = true;
        GameObject Water_Drops_ = FindObjectOfType<SceneOne>().Water_Drops;
        FindObjectOfType<SceneOne>().lemon_Maske.SetActive(false);
        // Restoring white colour and enabling each drop's collider makes every drop visible and
        // able to take triggers again.
        for (int d = 0; d < Water_Drops_.transform.childCount; d++)
        {
            Water_Drops_.transform.GetChild(d).gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            Water_Drops_.transform.GetChild(d).gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        GameObject.Find("shower2").transform.DOMove(new Vector2(10f, -3.53f), 1f).SetEase(Ease.OutBack);
    }
    private void End_Strawberry_Mask()
    {
        Sound_Manager.Taske_Complete();


        Destroy(GameObject.Find("shower3").GetComponent<Drag>());
        GameObject.Find("shower3").transform.position = GameManager.Instance.oldPosition;
        GameObject.Find("towel_folded").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("towel_folded").GetComponent<Drag>().shouldDrag = true;
        GameObject Water_Drops_ = FindObjectOfType<SceneOne>().Water_Drops;
        FindObjectOfType<SceneOne>().strawberry_Maske.SetActive(false);
        // The same reset as in End_Lemon_Mask, run after the strawberry mask is hidden.
        for (int d = 0; d < Water_Drops_.transform.childCount; d++)
        {
            Water_Drops_.transform.GetChild(d).gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            Water_Drops_.transform.GetChild(d).gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        GameObject.Find("shower3").transform.DOMove(new Vector2(10f, -3.53f), 1f).SetEase(Ease.OutBack);
    }
    void Disable_Animation()
    {
        GetComponent<Animator>().enabled = false;
        
    }
}
