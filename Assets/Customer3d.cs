using UnityEngine;

public class Customer3d : MonoBehaviour
{
	public cakeslice.Outline outline;
	public Customer customer;
	Game game;
	Company company;

	// Use this for initialization
	void Start()
	{
		game = Game.gameGlobal;
		company = game.company;
	}

	// Update is called once per frame
	void Update()
	{
		// Sets the known-kiosk outline (color 1) but never turns it off here.
		if (game.kioskKnown && customer.kiosksKnown.Exists(x => x == game.kioskKnown))
		{
			outline.enabled = true;
			outline.color = 1;
		}
	}
}
