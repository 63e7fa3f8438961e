/*
 * Rebuilds one of two holders as a copy of the other, swapping material and layer: basic copies
 * get basicMaterial on layer 9, inv copies get invMaterial on layer 0. Fonts sets one font on
 * every Text it finds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class convert3dAct : MonoBehaviour
{
    public GameObject basic;
    public GameObject inv;

    public Material basicMaterial;
    public Material invMaterial;
    public Font font;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BasicToInv()
    {
        // The old holder is destroyed at once, not at frame end, before the new holder takes its
        // place.
        DestroyImmediate(inv);
        var newHolder = new GameObject("inv");
        newHolder.transform.SetParent(transform);
        inv = newHolder;

        foreach (Transform c in basic.transform)
        {
            GameObject newObj = Instantiate(c.gameObject, c.position, c.rotation, inv.transform);
            newObj.GetComponent<Renderer>().material = invMaterial;
            newObj.layer = 0;
            // The name is copied back because Instantiate adds a suffix to clones.
            newObj.name = c.name;
        }
    }

    public void InvToBasic()
    {
        DestroyImmediate(basic);
        var newHolder = new GameObject("basic");
        newHolder.transform.SetParent(transform);
        basic = newHolder;

        foreach (Transform c in inv.transform)
        {
            GameObject newObj = Instantiate(c.gameObject, c.position, c.rotation, basic.transform);
            newObj.GetComponent<Renderer>().material = basicMaterial;
            newObj.layer = 9;
            newObj.name = c.name;
        }
    }

    public void Fonts()
    {
        // FindObjectsOfType returns only active objects, so inactive Text keeps its font.
        Text[] allObjects = FindObjectsOfType<Text>();
        foreach (Text text in allObjects)
        {
            text.font = font;
            Debug.Log("changing");
        }
    }
}
