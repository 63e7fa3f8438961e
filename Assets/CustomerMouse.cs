/*
 * Outlines a customer while the mouse hovers over it and opens its panel on click. Otherwise it
 * outlines customers that know the kiosk held in game.kioskKnown. Hovers and clicks over UI
 * elements are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CustomerMouse : MonoBehaviour
{
	public cakeslice.Outline outline;
	bool show = false;
	public Customer customer;
	Game game;
	UIManagerScript UImanager;

	// Use this for initialization
	void Start()
	{
		game = Game.gameGlobal;
		UImanager = UIManagerScript.UIManagerGlobal;
		outline.enabled = false;
	}

	// Update is called once per frame
	void Update()
	{
		outline.enabled = show;

		// Hover wins and uses color 0. Color 1 marks a customer that knows the selected kiosk.
		if (show)
		{
			outline.color = 0;
			outline.enabled = true;
		}
		else if (game.kioskKnown)
		{
			// If the customer does not know that kiosk, the enabled state set above is kept.
			if (customer.kiosksKnown.Exists(x => x == game.kioskKnown))
			{
				outline.enabled = true;
				outline.color = 1;
			}
		}
		else
		{
			outline.enabled = false;
		}
	}

	private void OnMouseEnter()
	{
		if (EventSystem.current.IsPointerOverGameObject()) return;
		show = true;
	}
	private void OnMouseExit()
	{
		show = false;
	}
	private void OnMouseDown()
	{
		if (EventSystem.current.IsPointerOverGameObject()) return;
		UImanager.OpenBasePnl(customer);
	}
}
