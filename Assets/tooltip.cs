/*
 * Shows a tooltip panel with localized text at the mouse. Pointer enter sets a help cursor and,
 * when showOnHover is set, starts a 0.5 s countdown; Update counts it down while the mouse is
 * still and shows the panel once it drops below zero. Moving over the element, leaving it or
 * disabling hides the panel and restores the default cursor, and a right click shows the panel at
 * once.
 */
using UnityEngine;
using static Game;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class tooltip : MonoBehaviour, IPointerExitHandler,IPointerClickHandler,IPointerEnterHandler
{
	public string baseText;
	public string extraText;
	[TextArea(3,10)]
	public string text;
	public RectTransform CanvasRect;
	public GameObject baseTooltip;
	public GameObject generatedTooltip;
	public bool isActive;
	public bool isButton;
	public bool showOnHover;
	public float timeLeft;
	public Vector2 oldMousePos;
	public CursorMode cursorMode;
	public bool mouseOver;
	// Use this for initialization
	void Start () {
		// baseText is used as a lookup key; text keeps its inspector value when the lookup returns
		// empty.
		if (Lang.GetString (baseText) != string.Empty) {
			text = Lang.GetString (baseText);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isActive && baseTooltip){
			// While shown, the text is rebuilt each frame with the extraText lookup added as a
			// colored rich-text line.
			baseTooltip.GetComponentInChildren<Text>().text = text + '\r' + '\n' + "<color=#a52a2aff>"+Lang.GetString(extraText)+"</color>";
		}
		// Below zero means the countdown has run out; setting timeLeft to 0 makes this fire once.
		// Example: from 0.5 with 0.2 s frames the value goes 0.3, 0.1, -0.1, and the panel shows
		// on the following frame.
		if (timeLeft < 0f) {
			isActive = true;
			baseTooltip.SetActive(true);
			baseTooltip.GetComponentInChildren<Text>().text = text;
			// Shifting by half the canvas size turns a bottom-left screen position into an offset
			// from the canvas centre.
			baseTooltip.GetComponent<RectTransform>().anchoredPosition=new Vector2(Input.mousePosition.x-CanvasRect.sizeDelta.x*0.5f,Input.mousePosition.y-CanvasRect.sizeDelta.y*0.5f);
			timeLeft = 0f;
		}
		if (timeLeft > 0f) {
			// The countdown only runs while the mouse is still. Unscaled time keeps the delay in
			// real time at any game speed, paused included.
			if(oldMousePos==new Vector2(Input.mousePosition.x,Input.mousePosition.y))
				timeLeft -= Time.unscaledDeltaTime;
		}
		if(mouseOver){
			// Any movement over the element hides the tooltip and restarts the 0.5 s delay when
			// showOnHover.
			if (oldMousePos != new Vector2 (Input.mousePosition.x, Input.mousePosition.y)) {
				baseTooltip.SetActive(false);
				baseTooltip.GetComponentInChildren<Text>(true).text = string.Empty;
				isActive = false;
				Cursor.SetCursor (Game.gameGlobal.cursorDefaultTexture, new Vector2 (6f, 0f), cursorMode);
				if (showOnHover) timeLeft = 0.5f;
			}
		}
		// Stored last, so the next frame's stillness and movement checks compare against this
		// frame's position.
		oldMousePos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
	}
 
	void OnDisable()
	{
		baseTooltip.SetActive (false);
		baseTooltip.GetComponentInChildren<Text>(true).text = string.Empty;
		isActive = false;
		Cursor.SetCursor (Game.gameGlobal.cursorDefaultTexture, new Vector2 (6f, 0f), cursorMode);
		timeLeft = 0f;
	}
	public void set(string textToSet){
		text = textToSet;
	}
	public void OnPointerClick(PointerEventData eventData)
	{
		// Pointer id -2 is the right mouse button in Unity's event system.
		if (eventData.pointerId == -2) {
			isActive = true;
			baseTooltip.SetActive (true);
			baseTooltip.GetComponentInChildren<Text> ().text = text;
			baseTooltip.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (Input.mousePosition.x - CanvasRect.sizeDelta.x * 0.5f, Input.mousePosition.y - CanvasRect.sizeDelta.y * 0.5f);

		}
	}
	/// <summary>
	/// Unlike OnDisable, this also clears mouseOver, so Update stops its movement check.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)
	{
		baseTooltip.SetActive(false);
		baseTooltip.GetComponentInChildren<Text>(true).text = string.Empty;
		isActive = false;
		Cursor.SetCursor (Game.gameGlobal.cursorDefaultTexture, new Vector2 (6f, 0f), cursorMode);
		timeLeft = 0f;
		mouseOver = false;
	}
	public void OnPointerEnter(PointerEventData eventData)
	{
		if(isButton){
			Cursor.SetCursor (Game.gameGlobal.cursorHelpTexture, new Vector2 (6f, 0f), cursorMode);
		}
		else{
			Cursor.SetCursor (Game.gameGlobal.cursorDefaultHelpTexture, new Vector2 (6f, 0f), cursorMode);
		}
		if (showOnHover) {
			timeLeft = 0.5f;
		}
		mouseOver = true;

	}
}
