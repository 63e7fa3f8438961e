/*
 * Each frame, feeds this object's truncated position and its height into the linked
 * IsoObjectPlacer and repositions it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class objMover : MonoBehaviour
{
    public int height;
    public IsoObjectPlacer obj;

    void Update()
    {
        this.obj.x = (int)this.transform.position.x;
        this.obj.y = (int)this.transform.position.y;
        this.obj.z = height;
        this.obj.changePos();
    }

}
