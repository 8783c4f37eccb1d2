/*
 * Moves the object with the pointer and keeps targetAnimation enabled only while the dragged
 * position lies strictly inside targetRenderer's x/y bounds, raising an event at each drag phase.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    private Vector3 screenPoint;
    /// <summary>
    /// Pointer-to-object gap captured on press so dragging keeps the grab point.
    /// </summary>
    private Vector3 offset;
    public SpriteRenderer targetRenderer;
    public Animator targetAnimation;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        transform.position = currentPosition;
        // Checked every drag frame; release leaves the animator in whatever state the last drag
        // frame set.
        if (currentPosition.x > targetRenderer.bounds.min.x
            && currentPosition.x < targetRenderer.bounds.max.x
            && currentPosition.y > targetRenderer.bounds.min.y
            && currentPosition.y < targetRenderer.bounds.max.y)
        {
            targetAnimation.enabled = true;
        }
        else
        {
            targetAnimation.enabled = false;
        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    /// <summary>
    /// No return tween here, so the object stays where it was dropped.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
