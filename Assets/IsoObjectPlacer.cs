/*
 * Maps the integer grid coordinates x, y and z to positions for a linked 3D object and a linked 2D
 * object, recomputing them every frame in both edit mode and play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class IsoObjectPlacer : MonoBehaviour
{
    public GameObject object3d;
    public GameObject object2d;
    public int x;
    public int y;
    public int z;
    public int XOffset;
    public int YOffset;
    public int ZOffset;

    public Game game;

    public float XCoefficient = 2.413333f;
    public float YCoefficient = 1.4785f;

    void Start()
    {
        game = Game.gameGlobal;
    }

    void Update()
    {
        // Replaces any Inspector value with the game's coefficient each frame, so the initializer
        // only applies until the first Update.
        this.XCoefficient = game.magicKoeff;

        changePos();
    }

    public void changePos()
    {
        // Example: x=4, y=1 with XCoefficient 2 gives 3D x = (4-2)/2 = 1 and z = (4+2)/2 = 3.
        float x = (this.x - 2 * this.y) / XCoefficient;
        float y = this.z / YCoefficient;
        float z = (this.x + 2 * this.y) / XCoefficient;
        object3d.transform.position = new Vector3(x + XOffset, y + YOffset, z + ZOffset);

        object2d.transform.position = new Vector3(this.x, this.y + this.z, 0);
    }
}
