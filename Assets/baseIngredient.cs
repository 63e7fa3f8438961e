using UnityEngine;

/// <summary>
/// One ingredient with three price levels and a minimum tier.
/// </summary>
public class baseIngredient : MonoBehaviour
{
    public int id;
    public int price1;
    public int price2;
    public int price3;
    public bool forBrew;    
    public int minTier;
    public Sprite icon;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
