/*
 * Each frame, projects the linked 3D object's world x and z to a flat 2D position, adds x and y as
 * offsets, and resets rotation to zero.
 */
using UnityEngine;

[ExecuteInEditMode]
public class obj2d : MonoBehaviour
{
    public GameObject object3d;
    public float x;
    public float y;

    public Game game;

    public float XCoefficient = 2.413333f;
    public float YCoefficient = 1.4785f;

    void Start()
    {
        game = Game.gameGlobal;
    }

    void Update()
    {
        if (object3d)
        {
            float ox = object3d.transform.position.x;
            float oz = object3d.transform.position.z;

            {
                float newX = (ox * XCoefficient + oz * YCoefficient + x);
                // Example: ox*XCoefficient = 2 and oz*YCoefficient = 4 give newX = 6 + x and newY
                // = 1 + y.
                float newY = ((oz * YCoefficient - ox * XCoefficient) / 2 + y);

                transform.position = new Vector3(newX, newY, 0);
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
    }
}
