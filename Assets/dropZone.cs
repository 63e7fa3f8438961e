/*
 * Marks a UI area as a drop target whose type, reciever, company and kiosk draggable reads when a
 * drag ends; its own handlers only look up the dragged item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class dropZone : MonoBehaviour, IDropHandler, IPointerEnterHandler {
    Color normalColor;

    public Color highlightColor = Color.yellow;
    public draggable.types type;
    public enum recievers {
        company,
        kiosk,
        management,
        education,
        repair,
    }
    public recievers reciever;
    public Company company;
    public Kiosk kiosk;
    public int managerPos;

    public void OnEnable() {
    }

    public void OnDrop(PointerEventData data) {
        Debug.Log("Dropzone get");
        draggable d = GetDrop(data);

        if (d != null) {
            
        }
    }

    public void OnPointerEnter(PointerEventData data) {
        draggable d = GetDrop(data);
    }

    /// <summary>
    /// Returns null when nothing is dragged or the dragged object has no draggable component.
    /// </summary>
    private draggable GetDrop(PointerEventData data) {
        GameObject dropee = data.pointerDrag;
        if (dropee == null) {
            return null;
        }
        draggable d = dropee.GetComponent<draggable>();
        if (d == null) {
            return null;
        }
        return d;
    }
}
