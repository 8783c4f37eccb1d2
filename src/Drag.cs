/*
 * Makes a sprite draggable with the mouse and plays feedback for the tool kind chosen by the Is*
 * flags. OnMouseDown records the start position in the shared GameManager, swaps the sprite,
 * starts particles and disables PopUp. OnMouseDrag moves the object and, for lenses, tracks
 * whether it is over the "lens" renderer. OnMouseUp reverses the hold effects, applies the tool's
 * result, tweens the object back and then raises ActionUpEvent; OnDestroy undoes hold effects if
 * the object goes away while held.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the pointer at press time, added back on each drag
    /// frame so the object keeps its grab point instead of snapping its pivot to the cursor.
    /// </summary>
    private Vector3 offset;
    public ParticleSystem Particles;
    public Sprite mouseDownSprite;
    /// <summary>
    /// Sprite shown before the press; saved only when mouseDownSprite is set, and restored on
    /// release and on destroy.
    /// </summary>
    Sprite oldSprite;
    /// <summary>
    /// When false the object stays put while held, PopUp is not re-enabled and no return tween
    /// runs; Start sets it true, so other scripts must clear it after Start.
    /// </summary>
    public bool shouldDrag;
    public bool IsLipstick;
    public bool IsLense;
    public bool IsBlushOn;
    public bool IsEyeShades;
    public bool IsTweezer;
    /// <summary>
    /// Rewritten on every lens drag frame, so the value from the last frame decides at release
    /// whether the lens is applied.
    /// </summary>
    bool isCorrectPlace;
    SpriteRenderer lensRenderer;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    // Use this for initialization
    void Start()
    {
        shouldDrag = true;
        if (IsLense)
        {
            // lensRenderer is looked up only for lenses and is used only behind IsLense checks.
            lensRenderer = GameObject.Find("lens").GetComponent<SpriteRenderer>();
        }
    }

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;

        if (mouseDownSprite)
        {
            oldSprite = gameObject.GetComponent<SpriteRenderer>().sprite;
        }

        // Kept in the shared GameManager so OnMouseUp can tween back; the field is a Vector2, so z
        // is dropped and the return target has z of 0.
        GameManager.Instance.oldPosition = gameObject.transform.position;
        GameManager.Instance.faceLayer = gameObject.transform.name;

        if (Application.loadedLevel == 1)
        {
            GameObject.Find("close eyes").GetComponent<SpriteRenderer>().enabled = true;
        }

        // Switches SceneTwo to scroller 3 only if it isn't already active, hiding the current
        // scroller first so just one stays visible.
        if (IsEyeShades && GameObject.FindObjectOfType<SceneTwo>().Active_Scroll != 3)
        {
            GameObject.FindObjectOfType<SceneTwo>().Scrollers[GameObject.FindObjectOfType<SceneTwo>().Active_Scroll].SetActive(false);
            GameObject.FindObjectOfType<SceneTwo>().Scrollers[3].SetActive(true);
            GameObject.FindObjectOfType<SceneTwo>().Active_Scroll = 3;
        }

        if (Particles)
        {
            Particles.GetComponent<AudioSource>().Play();
            Particles.Play();
        }
        if (mouseDownSprite)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = mouseDownSprite;
        }
        if (IsLipstick)
        {
            gameObject.transform.DOScale(new Vector2(0.5f, 0.5f), 0.2f);
        }
        if (IsLense)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }

        if (gameObject.GetComponent<PopUp>())
        {
            gameObject.GetComponent<PopUp>().enabled = false;
        }
        if (IsTweezer)
        {
            gameObject.GetComponent<Animator>().enabled = true;
        }

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;

        if (shouldDrag)
        {
            transform.position = currentPosition;
        }
        if (gameObject.transform.name == "shower")
        {
            // Clamps after the move so the shower stays inside a fixed box, e.g. a pointer at x 7
            // leaves it at x 6.26; this runs even when shouldDrag is false.
            transform.position = new Vector2(Mathf.Clamp(transform.position.x, -1.68f, 6.26f), Mathf.Clamp(transform.position.y, -4.06f, -1.02f));
        }
        if (IsLense)
        {
            // Compares x and y strictly, so a point exactly on the lens edge counts as outside.
            if (currentPosition.x > lensRenderer.bounds.min.x
                && currentPosition.x < lensRenderer.bounds.max.x
                && currentPosition.y > lensRenderer.bounds.min.y
                && currentPosition.y < lensRenderer.bounds.max.y)
            {
                isCorrectPlace = true;
            }
            else
            {
                isCorrectPlace = false;
            }
        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    /// <summary>
    /// Runs as a coroutine so it can wait for the return tween before raising ActionUpEvent;
    /// without shouldDrag the event fires in the same frame.
    /// </summary>
    IEnumerator OnMouseUp()
    {
        Cursor.visible = true;
        if (shouldDrag && gameObject.GetComponent<PopUp>())
        {
            gameObject.GetComponent<PopUp>().enabled = true;
        }
        if (IsTweezer)
        {
            gameObject.GetComponent<Animator>().enabled = false;
        }
        // Copies the dragged lens sprite onto the "lens" renderer and plays the success effects
        // only when the last drag frame was inside its bounds.
        if (IsLense && isCorrectPlace)
        {
            GameObject.FindObjectOfType<SceneTwo>().c = true;
            GameObject.Find("inid").GetComponent<SpriteRenderer>().sortingOrder = -100;
			lensRenderer.sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
            GameObject.Find("par1").GetComponent<ParticleSystem>().Play();
            TS.Sound_Manager.Play_Sound("taske");
        }
        if (IsBlushOn)
        {
            GameObject.Find("face_part").GetComponent<ParticleSystem>().Play();
            TS.Sound_Manager.Play_Sound("taske");
        }
        if (Application.loadedLevel == 1)
        {
            GameObject.Find("close eyes").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (Particles)
        {
            Particles.GetComponent<AudioSource>().Stop();
            Particles.Stop();
        }
        if (mouseDownSprite)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = oldSprite;
        }
        if (IsLipstick)
        {
            gameObject.transform.DOScale(Vector2.one, 0.2f);
            TS.Sound_Manager.Play_Sound("taske");
            GameObject.Find("lips_part").GetComponent<ParticleSystem>().Play();
        }
        if (IsEyeShades)
        {
            TS.Sound_Manager.Play_Sound("taske");
            GameObject.Find("par1").GetComponent<ParticleSystem>().Play();
        }
        if (IsLense)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (shouldDrag)
        {
            gameObject.transform.DOMove(GameManager.Instance.oldPosition, .3f).SetEase(Ease.OutBack);
            // Waits the same 0.3 s as the tween, so the collider toggle and ActionUpEvent happen
            // once the object is back.
            yield return new WaitForSeconds(.3f);
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<BoxCollider>().enabled = true;
        }
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }


    }

    /// <summary>
    /// Undoes the hold effects (sprite, particles, PopUp, tweezer animation) in case the object is
    /// destroyed while held.
    /// </summary>
    void OnDestroy()
    {
        Debug.Log("destroy " + gameObject.name);
        if (mouseDownSprite)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = oldSprite;
        }
        if (Particles)
        {
            Particles.GetComponent<AudioSource>().Stop();
            Particles.Stop();
        }
        if (gameObject.GetComponent<PopUp>())
        {
            gameObject.GetComponent<PopUp>().enabled = false;
        }
        if (IsTweezer)
        {
            gameObject.GetComponent<Animator>().enabled = false;
        }
    }
}
