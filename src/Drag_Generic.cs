/*
 * Lets the player drag this object with the mouse inside a rectangle of local coordinates, and can
 * snap it onto targetObject. OnMouseDown records the offset between object and cursor. OnMouseDrag
 * follows the cursor with that offset, then clamps the position and checks for the snap. The three
 * events let other scripts react to press, move and release.
 */
using System;
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class Drag_Generic : MonoBehaviour
{
    public float max_x;
    public float min_x;
    public float max_y;
    public float min_y;
    public GameObject targetObject;

    /// <summary>
    /// Never assigned here, so its z stays 0 in every screen-to-world conversion.
    /// </summary>
    private Vector3 screenPoint;
    private Vector3 offset;
    public float Peek_Val;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    void Now_Fly()
    {
        Debug.Log("ddfdfdfddf");
        Application.LoadLevel("Scene5");
    }

    void OnMouseDown()
    {
         Debug.Log("dragging generic");
 // Keeping this offset stops the object jumping so that its pivot sits under the cursor.
 offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        Cursor.visible = true;

        if (ActionDownEvent != null)
        {
           
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        transform.position = curPosition;


        Debug.Log("dragging generic");
        // Raised before the clamps below, so subscribers see the unclamped position.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // Each clamp also writes a local z of 0.
        if (gameObject.transform.localPosition.y > max_y)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, max_y, 0);
        }

        if (gameObject.transform.localPosition.y < min_y)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, min_y, 0);

        }

        if (gameObject.transform.localPosition.x > max_x)
        {
            gameObject.transform.localPosition = new Vector3(max_x, gameObject.transform.localPosition.y,0);
        }

        if (gameObject.transform.localPosition.x < min_x)
        {
            gameObject.transform.localPosition = new Vector3(min_x, gameObject.transform.localPosition.y,0);

        }

        if (targetObject)
        {
            float dist = Vector2.Distance(gameObject.transform.position, targetObject.transform.position);
            // Within 0.08 world units in x and y the object snaps onto the target, and destroying
            // this component and its collider ends dragging for good.
            if (dist < 0.08)
            {
                print("Distance" + dist);
                gameObject.transform.position = targetObject.transform.position;
                Destroy(gameObject.GetComponent<Drag_Generic>());
                Destroy(gameObject.GetComponent<BoxCollider>());
            }
        }

    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

}
