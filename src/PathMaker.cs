/*
 * Builds a random 3D walk of grid points on Start, then spawns one cube for each point that does
 * not repeat an earlier one. GeneratePath fills roadPoints and flags revisited points. DrawRoad
 * reads those flags, so it must run after generation and after the half-cube offsets are set.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathMaker : MonoBehaviour
{
    public float cubeSize = 1f;
    public int lengthOfPath;
    public int differenceBetwenPoints = 1;
    public GameObject cubePrefab;
    [Range(0f, 100f)]
    public float fillPercent = 50f;
    public int startingX, startingY, startingZ;

    float offsetX, offsetY, offsetZ;
    bool isRepeated;
    List<PositionIndex3D> roadPoints = new List<PositionIndex3D>();

    void Start()
    {
        // Adding half a cube on every axis centres each cube in its cell; with cubeSize 1, point
        // (2,-2,0) draws at (2.5,-1.5,0.5).
        offsetX = offsetY = offsetZ = cubeSize / 2f;
        GeneratePath();
        DrawRoad();
    }

    void GeneratePath()
    {
        roadPoints.Add(new PositionIndex3D(startingX, startingY, startingZ));

        for(int i = 1; i < lengthOfPath; i++)
        {
            // Random.Range with int bounds excludes the upper bound, so each axis moves by -1, 0
            // or +1 steps. If all three axes roll zero, the previous point repeats and gets
            // flagged.
            int rndPointX = Random.Range(-1, 2) * differenceBetwenPoints;
            int rndPointY = Random.Range(-1, 2) * differenceBetwenPoints;
            int rndPointZ = Random.Range(-1, 2) * differenceBetwenPoints;

            int newPosX = roadPoints[i-1].x + rndPointX;
            int newPosY = roadPoints[i-1].y + rndPointY;
            int newPosZ = roadPoints[i-1].z + rndPointZ;

            roadPoints.Add(new PositionIndex3D(newPosX, newPosY, newPosZ));
            if(IsPositionRepeated(i, newPosX, newPosY, newPosZ))
                roadPoints[i].drawCube = false;
        }
        Debug.Log(roadPoints.Count);
    }

    bool IsPositionRepeated(int index, int x, int y, int z)
    {
        bool isRepeated = false;
        for(int i = 0; i < roadPoints.Count; i++)
        {
            // The new point itself sits at index, so it is skipped, and only earlier points can
            // match.
            if(i == index)
                continue;

            if(roadPoints[i].isEqual(x, y, z))
            {
                isRepeated = true;
            }
        }
        Debug.Log(isRepeated);
        return isRepeated;
    }

    void DrawRoad()
    {
        for(int i = 0; i < roadPoints.Count; i++)
        {
            if(roadPoints[i].drawCube)
            {
                Debug.Log("instantiating");
                Instantiate(cubePrefab, new Vector3(roadPoints[i].x + offsetX, roadPoints[i].y + offsetY, roadPoints[i].z + offsetZ), Quaternion.identity);
            }
        }
    }
}
