/*
 * Moves its object with the mouse while the button is held, keeping the point where it was grabbed
 * under the pointer. It hides the cursor during the drag and raises a down, move or up event at
 * each stage so other scripts can react. A press works out the offset, and each drag frame reuses
 * it.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity sends OnMouse callbacks only to objects with a collider.
/// </summary>
[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour {

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    Vector3 screenPoint;
    Vector3 offset;

    void OnMouseDown()
    {
        // Stored so that each drag frame adds it back and the object does not snap its pivot to
        // the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
        Screen.showCursor = false;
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

       

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Screen.showCursor = true;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
