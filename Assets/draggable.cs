/*
 * Lets a UI item be dragged onto a matching dropZone. OnBeginDrag moves the item under the drag
 * container and stops it blocking raycasts, so at drag end the pointer reports the object beneath
 * it. OnEndDrag restores the original parent, reads that object's dropZone and, for personal
 * items, assigns or unassigns the worker, then puts the item back at its start position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
    /// <summary>
    /// Static, so one item is tracked at a time; parent holds where it returns on drop.
    /// </summary>
    public static GameObject itemBeingDragged;
    Vector3 startPosition;
    Vector3 offset;
    public static GameObject parent;
    public GameObject drag;
    public enum types {
        coffeemachine,
        kiosk,
        equipment,
        personal,
    }
    public types type;
    public Worker worker;
    public Coffeemachine coffeemachine;


    public void OnBeginDrag(PointerEventData eventData) {
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        // The offset keeps the grab point under the cursor during OnDrag.
        offset = startPosition - Input.mousePosition;
        parent = itemBeingDragged.transform.parent.gameObject;
        itemBeingDragged.transform.SetParent(drag.transform);
        itemBeingDragged.transform.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData) {
        transform.position = Input.mousePosition + offset;
    }

    public void OnEndDrag(PointerEventData data) {
        itemBeingDragged.transform.SetParent(parent.transform);
        itemBeingDragged.transform.GetComponent<CanvasGroup>().blocksRaycasts = true;Transform target = null;

        if (data.pointerEnter != null) {
            target = data.pointerEnter.transform;
        }

        if (target != null)
        {
            if (target.gameObject.GetComponent<dropZone> () != null)
            {
                dropZone dropZone = target.gameObject.GetComponent<dropZone> ();
                // Only same-type zones act; a company reciever unassigns the worker and a kiosk
                // reciever assigns it to that zone's kiosk.
                if (dropZone.type == type) {
                    Debug.Log("Try to drop on " + dropZone.type.ToString());
                    if (type == types.personal) {
                        Debug.Log("Dropping personal");
                        if (dropZone.reciever == dropZone.recievers.company) {
                            dropZone.company.workers.unAssign(worker);
                        }
                        if (dropZone.reciever == dropZone.recievers.kiosk) {
                            dropZone.company.workers.assign(dropZone.kiosk, worker);
                        }
                    }
                    if (type == types.coffeemachine) {
                        Debug.Log("Dropping coffeemachine");
                    }
                }
                else {
                    Debug.Log("Try to drop on Dropzone of different type:" + type + " to "+ dropZone.type);
                }
            }
            else
            {
                Debug.Log("Try to drop on non-Dropzone" + target.gameObject + ":" + target.name);
            }
        }

        transform.position = startPosition;
        itemBeingDragged = null;
    }
}
