/*
 * Each frame, moves the linked 3D object to local (0, 0, z), where z is twice this object's local
 * x divided by XCoefficient.
 */
using UnityEngine;

public class locate3dobject : MonoBehaviour
{
    public GameObject object3d;
    public float XCoefficient = 2.415f;
    public float YCoefficient = 1.4785f;

    void Start()
    {
    }

    void Update()
    {
        {
            float z = (this.transform.localPosition.x / XCoefficient)*2;
            object3d.transform.localPosition = new Vector3(0, 0, z);
        }
    }
}
