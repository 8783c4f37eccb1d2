/*
 * Lets the player drag an object and drop it on a target sprite. A drop whose position falls
 * inside targetRenderer's bounds locks the object in place and runs a timed placement sequence,
 * and a release anywhere else returns the object to where the drag began. OnMouseDown records the
 * grab offset and start position, OnMouseDrag moves the object and tests the bounds each frame,
 * and OnMouseUp snaps back only while shouldDrag is still true. Special_Objects runs the placement
 * when IsSpecail is set, otherwise After_Fix does, playing effects, rotating back and optionally
 * moving the object away and revealing NextToCome.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
 
[RequireComponent(typeof(BoxCollider))]
public class DragForMixing : MonoBehaviour {
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Cleared on a successful drop, which lets OnMouseUp tell a finished drop from a miss.
    /// </summary>
    public bool shouldDrag;

    public SpriteRenderer targetRenderer;
    public Transform targetPosition;
    public Transform targetRotation;
    public Transform endPosition;
    public Sprite targetSprite;
    public float waitForFix = 0;
    public float waitAfterFix = 0;
    public float waitForIndication = 0;
    public Animator objectAnimation;
    public Animator layerBowlAnimation;
    public ParticleSystem objectParticles;
    public ParticleSystem onCompleteParticle;
    public AudioSource soundLayer;
    public AudioSource soundOnCompletion;
    /// <summary>
    /// Position at mouse down, restored by OnMouseUp after a miss.
    /// </summary>
    private Vector3 OldPosition;
    public bool IsSpecail;
    public GameObject NextToCome;
    public GameObject indication;

    /// <summary>
    /// Raised on press, on each drag frame while dragging is allowed, and on release; each is
    /// null-checked, so having no handler is fine.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    System.Collections.IEnumerator Start()
    {
        shouldDrag = true;
        // Dragging is allowed at once, and only the indication waits waitForIndication seconds
        // before it appears, if one is assigned.
        yield return new WaitForSeconds(waitForIndication);
        if (indication)
        {
            indication.SetActive(true);
        }
    }

    private void OnMouseDown()
    {
        // Keeps the grab point under the cursor: an object at (2,1) grabbed at world point (1.5,1)
        // gets offset (0.5,0) and stays half a unit right of the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint
            (new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        OldPosition = gameObject.transform.position;
        if(ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    private void OnMouseDrag()
    {
        if (shouldDrag)
        {

            Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 TotalCursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
            transform.position = TotalCursorPosition;
            // The nested tests require the new position to be strictly inside the target's bounds
            // in x and y, with z ignored; with bounds x -1..1 and y 0..2, (0.5,1.2) hits, but
            // (1,1) lies on the edge and misses.
            if (TotalCursorPosition.x > targetRenderer.bounds.min.x)
            {
                if (TotalCursorPosition.x < targetRenderer.bounds.max.x)
                {
                    if (TotalCursorPosition.y > targetRenderer.bounds.min.y)
                    {
                        if (TotalCursorPosition.y < targetRenderer.bounds.max.y)
                        {
                            // Disabling the collider stops further mouse hits, and clearing
                            // shouldDrag keeps OnMouseUp from snapping the object back while the
                            // coroutine places it.
                            gameObject.GetComponent<DragForMixing>().enabled = false;
                            gameObject.GetComponent<BoxCollider>().enabled = false;
                            shouldDrag = false;
                            if (indication)
                            {
                                indication.SetActive(false);
                            }
                            if (IsSpecail)
                            {
                                StartCoroutine(Special_Objects());
                            }
                            else
                            {
                                StartCoroutine(After_Fix());
                            }
                            // Each cocumber drop detaches the object and is counted; the second
                            // one (count 2 > 1) closes the eyes, resets the count, enables the
                            // strawberry_bowl spring-in and shows the strawberry mask.
                            if (gameObject.transform.tag == "cocumber")
                            {
                                gameObject.transform.parent = null;
                                GameManager.Instance.cocumberCount++;
                                {
                                    if (GameManager.Instance.cocumberCount > 1)
                                    {
                                        FindObjectOfType<SceneOne>().eyesClose.enabled = true;

                                        GameManager.Instance.cocumberCount = 0;
                                        GameObject.Find("strawberry_bowl").GetComponent<Item_In_Spring>().enabled = true;
                                        FindObjectOfType<SceneOne>().strawberry_Maske.SetActive(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Still raised on the frame of a successful drop, because it comes after the bounds
            // test.
            if (ActionMoveEvent != null)
            {
                ActionMoveEvent();
            }
        }
    }
    IEnumerator Special_Objects()
    {
        gameObject.transform.position = targetPosition.position;
        if (targetRotation)
        {
            gameObject.transform.DORotate(targetRotation.eulerAngles, waitForFix, RotateMode.Fast);
        }
        yield return new WaitForSeconds(waitForFix);
        // Flavour objects get their collider back but lose this component, so they can still be
        // clicked but not dragged.
        if (gameObject.transform.tag == "Flavour")
        {
            yield return new WaitForSeconds(0.1f);
            gameObject.GetComponent<BoxCollider>().enabled = true;
            Destroy(gameObject.GetComponent<DragForMixing>());
        }
    }
    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (shouldDrag)
        {
            gameObject.transform.position = OldPosition;
        }
        if(ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

    /// <summary>
    /// With waitForFix 1 and waitAfterFix 2, effects run from 1 s to 3 s, completion effects start
    /// at 3 s, the rotation back starts at 3.2 s, the move to endPosition at 4.2 s, and NextToCome
    /// appears at 4.7 s.
    /// </summary>
    IEnumerator After_Fix()
    {
        gameObject.transform.position = targetPosition.position;
        if (targetRotation)
        {
            gameObject.transform.DORotate(targetRotation.eulerAngles, waitForFix, RotateMode.Fast);
        }
        yield return new WaitForSeconds(waitForFix);

        if (objectParticles)
        {
            objectParticles.Play();
        }

        if (objectAnimation)
        {
            objectAnimation.enabled = true;
        }
        if (layerBowlAnimation)
        {
            layerBowlAnimation.enabled = true;
        }
        if (soundLayer)
        {
            soundLayer.Play();
        }

        yield return new WaitForSeconds(waitAfterFix);

        if (objectParticles)
        {
                objectParticles.Stop();
        }

        // layerBowlAnimation stays enabled here, unlike objectAnimation.
        if (objectAnimation)
        {
            objectAnimation.enabled = false;
        }

        if (soundLayer)
        {
            soundLayer.Stop();
        }

        if (onCompleteParticle)
        {
            onCompleteParticle.Play();
        }

        if (soundOnCompletion)
        {
            soundOnCompletion.Play();
        }

        yield return new WaitForSeconds(0.2f);
        gameObject.transform.DORotate(Vector3.zero, waitForFix, RotateMode.Fast);
        yield return new WaitForSeconds(waitForFix);
        // NextToCome is shown only when an endPosition is set.
        if (endPosition)
        {
            gameObject.transform.DOMove(endPosition.position, 0.5f, false);
            yield return new WaitForSeconds(0.5f);
            if (NextToCome)
            {
                NextToCome.SetActive(true);
            }
        }
    }

}
