/*
 * An integer grid point with a flag that PathMaker clears when the point repeats an earlier one,
 * so that no cube is spawned there.
 */
using UnityEngine;

public class PositionIndex3D
{
    public int x, y, z;
    public bool drawCube;

    public PositionIndex3D(int x, int y, int z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        Debug.Log("new positionIndex3d " + x + y + z);
        drawCube = true;
    }

    public bool isEqual(int x, int y, int z)
    {
        if(this.x == x && this.y == y && this.z == z)
            return true;
        return false;
    }
}
