using UnityEngine;


public class BaseKiosk : MonoBehaviour
{
	public int id;
	public string title;
	public Sprite icon;
    public Sizes size;
    public int minTier;
    public Sprite sprite;
    public Sprite outline;
	public Ergonomy ergonomy;
	/// <summary>
	/// AttractionEffectBaseAttractivness returns this value directly as the kiosk's base
	/// attraction.
	/// </summary>
	public int baseBeauty;
	public string description;
	public int range;

    // Use this for initialization
    void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
};
