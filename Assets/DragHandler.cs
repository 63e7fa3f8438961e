/*
 * Lets a UI panel be dragged by the pointer, keeping the grab point under the cursor and clamping
 * the panel inside the screen. The panel is brought to the front through the global
 * UIManagerScript on press and at drag start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class draghandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler{

	public GameObject itemBeingDragged;
	Vector3 startPosition;
	Vector3 offset;

	private UIManagerScript UIManager;
	

	void Start(){
		UIManager = UIManagerScript.UIManagerGlobal;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// Without an item set, the handler's own object is brought to front, as for a drag.
		if (itemBeingDragged == null)
			itemBeingDragged = gameObject;
		UIManager.toFront (itemBeingDragged);
	}

	public void OnBeginDrag (PointerEventData eventData) {
		if (itemBeingDragged == null)
			itemBeingDragged = gameObject;
		startPosition = itemBeingDragged.GetComponent<RectTransform>().anchoredPosition;
		// Offset between panel and cursor, so the panel moves with the pointer instead of jumping
		// to it.
		offset = startPosition - Input.mousePosition;

		UIManager.toFront (itemBeingDragged);
	}

	public void OnDrag (PointerEventData eventData) {

		// The dragged object needs an Image, whose size sets the clamp.
		Image panel = itemBeingDragged.GetComponent<Image>();
		

		int mouseX = (int)(Input.mousePosition.x + offset.x);
		int mouseY = (int)(Input.mousePosition.y + offset.y);

		// The bounds treat anchoredPosition as measured from the screen centre: with a
		// 1080-pixel-high screen and a 200-pixel panel, y stays between -440 and 440.
		int maxY = (int)(Screen.height/2 - panel.rectTransform.sizeDelta.y/2);
		if (mouseY > maxY)
			mouseY = maxY;

		int minY = (int)(-Screen.height/2 + panel.rectTransform.sizeDelta.y/2);
		if (mouseY < minY)
			mouseY = minY;

		int maxX = (int)(Screen.width/2 - panel.rectTransform.sizeDelta.x/2);
		if (mouseX > maxX)
			mouseX = maxX;

		int minX = (int)(-Screen.width/2 + panel.rectTransform.sizeDelta.x/2);
		if (mouseX < minX)
			mouseX = minX;

		
		itemBeingDragged.GetComponent<RectTransform>().anchoredPosition = new Vector3(mouseX, mouseY);
		
	}

	public void OnEndDrag (PointerEventData eventData) {
		
	}
}
