/*
 * Each test rebuilds the one static scene through Program.Play with a generator script's name and
 * name=value fields, then checks the objects left behind. Cubes are found as scene objects with a
 * Renderer, which the camera and the script's own object lack and the removed prefab is not among.
 * For PathMaker, the private roadPoints list is read by reflection so the path can be compared
 * with the cubes drawn. Parallel runs are turned off because Play clears the shared scene list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Every test builds the one shared scene anew.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
    /// <summary>
    /// Reads PathMaker's private instance field roadPoints by reflection, so it works only on a
    /// PathMaker component.
    /// </summary>
    static List<PositionIndex3D> Walk(MonoBehaviour pathMaker)
    {
        return (List<PositionIndex3D>)typeof(PathMaker).GetField("roadPoints", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pathMaker);
    }

    /// <summary>
    /// Keeps scene order, so drawn cubes come out in the order they were instantiated.
    /// </summary>
    static List<GameObject> Cubes()
    {
        return GameObject.scene.Where(gameObject => gameObject.GetComponent<Renderer>() != null).ToList();
    }

    [Fact]
    public void MazeFillsEachCellOnceAndPlacesTheCamera()
    {
        MonoBehaviour generator = Program.Play("PrimsGenerator", "xSize=7", "zSize=5");

        List<GameObject> cubes = Cubes();
        Assert.Equal(35, cubes.Count);
        Assert.All(cubes, cube => Assert.Same(generator.transform, cube.transform.parent));
        // Thirty-five distinct (x, z) pairs among 35 cubes means each cell of the 7 by 5 grid
        // holds exactly one cube.
        Assert.Equal(35, cubes.Select(cube => (cube.transform.position.x, cube.transform.position.z)).Distinct().Count());
        GameObject start = GameObject.Find("Start");
        Assert.Equal(new Vector3(0, 0, 0), start.transform.position);
        Assert.Equal(Color.green, start.GetComponent<Renderer>().material.color);
        Assert.Equal(Color.red, GameObject.Find("End").GetComponent<Renderer>().material.color);
        foreach(GameObject cube in cubes)
        {
            Vector3 position = cube.transform.position;
            // Black cubes are walls raised to y 0.5, and every other cube is a carved cell at y 0.
            if(cube.GetComponent<Renderer>().material.color.Equals(Color.black))
                Assert.Equal(0.5f, position.y);
            else
                Assert.Equal(0f, position.y);
            // A carved cell other than Start or End is named from its coordinates, so the cell at
            // x 3, z 0 is named "3,0".
            if(cube.name != "Start" && cube.name != "End" && position.y == 0f)
                Assert.Equal(position.x + "," + position.z, cube.name);
        }
        Assert.Equal(new Vector3(3, 15, 2), Camera.main.transform.position);
        Assert.Equal(7, Camera.main.orthographicSize);

        // A large grid carves thousands of cells.
        Program.Play("PrimsGenerator", "xSize=200", "zSize=200");
        Assert.Equal(40000, Cubes().Count);
    }

    [Fact]
    public void CarvedCellsFormOneTree()
    {
        Program.Play("PrimsGenerator", "xSize=12", "zSize=9");

        HashSet<(float, float)> carved = Cubes().Where(cube => cube.transform.position.y == 0f)
            .Select(cube => (cube.transform.position.x, cube.transform.position.z)).ToHashSet();
        // Counts each adjacent pair of carved cells once, along x and along z.
        int pairs = carved.Count(cell => carved.Contains((cell.Item1 + 1, cell.Item2)))
            + carved.Count(cell => carved.Contains((cell.Item1, cell.Item2 + 1)));
        // With the search below showing the carved cells are connected, exactly one pair fewer
        // than cells means they form a tree with no loops.
        Assert.Equal(carved.Count - 1, pairs);

        // Breadth-first search from (0, 0), where the first test expects Start to be.
        HashSet<(float, float)> reached = new HashSet<(float, float)> { (0f, 0f) };
        Queue<(float, float)> open = new Queue<(float, float)>(reached);
        while(open.Count > 0)
        {
            (float x, float z) = open.Dequeue();
            foreach((float, float) next in new[] { (x + 1, z), (x - 1, z), (x, z + 1), (x, z - 1) })
            {
                if(carved.Contains(next) && reached.Add(next))
                    open.Enqueue(next);
            }
        }
        Assert.Equal(carved.Count, reached.Count);
    }

    [Fact]
    public void PathStepsFromTheStartAndDrawsShownPoints()
    {
        MonoBehaviour pathMaker = Program.Play("PathMaker", "lengthOfPath=30", "differenceBetwenPoints=2", "startingX=1", "startingY=2", "startingZ=3", "cubeSize=2");

        List<PositionIndex3D> walk = Walk(pathMaker);
        Assert.Equal(30, walk.Count);
        Assert.True(walk[0].isEqual(1, 2, 3));
        // With differenceBetwenPoints 2, each axis moves by minus two, zero or plus two per step.
        int[] steps = { -2, 0, 2 };
        for(int i = 1; i < walk.Count; i++)
        {
            Assert.Contains(walk[i].x - walk[i-1].x, steps);
            Assert.Contains(walk[i].y - walk[i-1].y, steps);
            Assert.Contains(walk[i].z - walk[i-1].z, steps);
        }
        // Each drawn point is expected as a cube shifted by half of cubeSize on each axis, here
        // one, in walk order.
        Assert.Equal(walk.Where(point => point.drawCube).Select(point => new Vector3(point.x + 1, point.y + 1, point.z + 1)),
            Cubes().Select(cube => cube.transform.position));
    }

    [Fact]
    public void RepeatedPointsGetNoCube()
    {
        MonoBehaviour pathMaker = Program.Play("PathMaker", "lengthOfPath=400", "differenceBetwenPoints=3", "startingX=-4", "cubeSize=1");

        List<Vector3> places = Cubes().Select(cube => cube.transform.position).ToList();
        // One cube per distinct point, so a revisited point draws nothing.
        Assert.Equal(Walk(pathMaker).Select(point => (point.x, point.y, point.z)).Distinct().Count(), places.Count);
        Assert.Equal(places.Count, places.Distinct().Count());
        Assert.All(places, place =>
        {
            // With startingX -4, step 3 and half cubeSize 0.5, a cube at x -0.5 gives -0.5 - 0.5 +
            // 4 = 3, a multiple of 3.
            Assert.Equal(0, (place.x - 0.5f + 4) % 3);
            Assert.Equal(0, (place.y - 0.5f) % 3);
            Assert.Equal(0, (place.z - 0.5f) % 3);
        });
    }

    [Fact]
    public void PathMaker2AddsNothingToTheScene()
    {
        Program.Play("PathMaker2");

        // The scene holds only the camera and the script's own object, so Start made no objects.
        Assert.Equal(new[] { "Main Camera", "PathMaker2" }, GameObject.scene.Select(gameObject => gameObject.name));
    }
}
