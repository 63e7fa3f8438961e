using UnityEngine;

/// <summary>
/// Only holds the arrays; nothing in this class fills or reads them.
/// </summary>
public class Competitors : MonoBehaviour
{
	public Kiosk[] kiosks;
	public Worker[] workers;
	public Coffeemachine[] coffeemachines;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
