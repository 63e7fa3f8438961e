using UnityEngine;

public class Doer : MonoBehaviour
{
	public static Doer nullDuer;
	public int timeKoeff;
	public int priceKoeff;
    public int pointsKoeff;
    public int chanceKoeff;
	public bool atKiosk;
    public string name;
	public Department department;
	public int departmentTier;
	// Use this for initialization
	void Awake()
	{
		if (nullDuer != null)
		{
			Destroy(nullDuer);
			return;
		}
		// The first Doer to wake builds the shared fallback with time, price and chance factors of
		// 100 percent.
		nullDuer = new Doer();
		nullDuer.timeKoeff = nullDuer.priceKoeff = nullDuer.chanceKoeff = 100;
	}

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
