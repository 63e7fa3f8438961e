/*
 * Fills one message row once, in Start, with sender, subject, full text and an urgency color. The
 * close button marks the message closed, records the current tick and flags the game to clear
 * messages; the open button passes the message to the UI manager.
 */
using UnityEngine;
using UnityEngine.UI;
using static Game;

public class pnl_baserow_message : MonoBehaviour {
	public Text lbl_from,lbl_fulltext,lbl_subject;
	public Image img_urgency;
	public Message message;
	public Button btn_close,btn_open;
	private UIManagerScript UImanager;

	// Use this for initialization
	void Start () {
		UImanager = UIManagerScript.UIManagerGlobal;
		if (message != null) {
			if (lbl_from) {
				lbl_from.text = message.from;
			}
			if (lbl_subject) {
				lbl_subject.text =message.shortText;
			}
			if (img_urgency) {
				// Urgency 1 is red and 2 is pastel orange; any other value leaves the image color
				// as set in the editor.
				if (message.ugrency == 1) {
					img_urgency.color = Color.red;
				}
				if (message.ugrency == 2) {
					img_urgency.color = Colors.PastelOrange;
				}
				
			}
			if (btn_close) {
				btn_close.onClick.AddListener (() => {
					message.closed=true;
					gameGlobal.lastMessageUpdateTick=gameGlobal.tick;
					gameGlobal.clearMessages=true;
				});
			}
			if (lbl_fulltext) {
				lbl_fulltext.text=message.text;
			}
			if (btn_open) {
				btn_open.onClick.AddListener (() => {
					UImanager.OpenBasePnl(message);
				});
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
