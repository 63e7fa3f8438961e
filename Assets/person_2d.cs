/*
 * Each frame, shows the info object only while the customerInfo debug flag is set. It also fixes
 * this object's rotation at 270 degrees about y and snaps it to its parent's world position.
 */
using UnityEngine;

public class person_2d : MonoBehaviour
{


    public float XCoefficient = 2.415f;
    public float YCoefficient = 1.4785f;
    public Game game;
    public GameObject info;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        info.SetActive(game.debug.customerInfo);
        transform.eulerAngles = new Vector3(0, 270, 0);

        transform.position = new Vector3(this.transform.parent.transform.position.x, this.transform.parent.transform.position.y, this.transform.parent.transform.position.z);
    }
}
