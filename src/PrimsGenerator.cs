/*
 * Carves a one-cell-wide maze over an xSize by zSize grid in one pass on Start. Frontier cells
 * wait in ten buckets indexed by their random weight, and FindNext repeatedly takes the first cell
 * of the lowest non-empty bucket. Cells never carved become black walls once the frontier empties.
 * The calls run in a fixed order: grid, then neighbour lists, then buckets and start cell, then
 * the search.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrimsGenerator : MonoBehaviour
{
    public GameObject cubePrefab;
    public int xSize;
    public int zSize;

    Cell[,] grid;
    public List<Cell> reviwedCellsList;
    public List<List<Cell>> adjCellsLists;

    // Start is called before the first frame update
    void Start()
    {
        CreateGrid();
        SetAdjacents();
        SetStart();
        FindNext();
    }

    void CreateGrid()
    {
        grid = new Cell[xSize, zSize];
        for(int i = 0; i < xSize; i++)
        {
            for(int j = 0; j < zSize; j++)
            {
                Cell cell = new Cell(i, 0, j);
                // The exclusive upper bound gives weights 0 to 9, matching the ten buckets built
                // in SetStart.
                cell.weight = UnityEngine.Random.Range(0, 10);
                grid[i, j] = cell;
            }
        }

        Camera.main.transform.position = grid[xSize/2, zSize/2].position + Vector3.up * 15;
        Camera.main.orthographicSize = Mathf.Max(xSize, zSize);
    }

    void SetAdjacents()
    {
        for(int i = 0; i < xSize; i++)
        {
            for(int j = 0; j < zSize; j++)
            {
                if(i > 0)
                    grid[i, j].Adjacents.Add(grid[i-1, j]);
                if(i < xSize - 1)
                    grid[i, j].Adjacents.Add(grid[i+1, j]);
                if(j > 0)
                    grid[i, j].Adjacents.Add(grid[i, j-1]);
                if(j < zSize - 1)
                    grid[i, j].Adjacents.Add(grid[i, j+1]);
                // Weights are already set at this point, so each neighbour list is ordered
                // lightest first, and cells enter the buckets in that order.
                grid[i, j].Adjacents.Sort(Cell.SortByLowestWeight);
            }
        }
    }

    void SetStart()
    {
        reviwedCellsList = new List<Cell>();
        adjCellsLists = new List<List<Cell>>();
        // One bucket per possible weight; a cell's weight is its bucket index.
        for(int i = 0; i < 10; i++)
            adjCellsLists.Add(new List<Cell>());
        GameObject start = Instantiate(cubePrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        start.name = "Start";
        start.transform.parent = transform;
        start.GetComponent<Renderer>().material.color = Color.green;
        AddAdjacents(grid[0,0]);
    }

    void AddAdjacents(Cell cell)
    {
        reviwedCellsList.Add(cell);
        foreach(Cell adjacent in cell.Adjacents)
        {
            // Counts how many carved cells have touched this neighbour; FindNext drops it once the
            // count passes one.
            adjacent.AdjacentsOpened++;
            // Skipping reviewed and already-queued cells keeps each cell at most once in its
            // bucket.
            if(!reviwedCellsList.Contains(adjacent) && !adjCellsLists[adjacent.weight].Contains(adjacent))
                adjCellsLists[adjacent.weight].Add(adjacent);
        }
    }

    void FindNext()
    {
        Cell nextCell;
        bool breakCondition;
        int cWeight;

        while(true)
        {
            breakCondition = true;
            cWeight = 0;
            // Finds the lowest weight with a waiting cell; if every bucket is empty, the maze is
            // finished.
            for(int i = 0; i < 10; i++)
            {
                cWeight = i;
                if(adjCellsLists[i].Count > 0)
                {
                    breakCondition = false;
                    break;
                }
            }
            if(breakCondition)
            {
                // The last carved cell becomes the end, found by the "x,z" name given to its cube
                // when it was spawned.
                Vector3 endPos = reviwedCellsList[reviwedCellsList.Count - 1].position;
                GameObject end = GameObject.Find(string.Format("{0},{1}", endPos.x, endPos.z));
                end.name = "End";
                end.GetComponent<Renderer>().material.color = Color.red;

                int length = grid.GetLength(0);
                int width = grid.GetLength(1);

                for(int i = 0; i < length; i++)
                {
                    for(int j = 0; j < width; j++)
                    {
                        Cell tempCell = grid[i, j];
                        if(!reviwedCellsList.Contains(tempCell))
                        {
                            // Walls sit half a unit above path cubes.
                            GameObject wall = Instantiate(cubePrefab, new Vector3(tempCell.position.x, 0.5f, tempCell.position.z), Quaternion.identity) as GameObject;
                            wall.GetComponent<Renderer>().material.color = Color.black;
                            wall.transform.parent = transform;
                        }
                    }
                }

                return;
            }
            nextCell = adjCellsLists[cWeight][0];
            adjCellsLists[cWeight].Remove(nextCell);
            // Example: a cell reached from one carved neighbour has count 1 and is carved. A cell
            // touched by two carved cells has count 2 and is dropped, since carving it would join
            // two corridors.
            if(nextCell.AdjacentsOpened <= 1)
            {
                GameObject cubePath = Instantiate(cubePrefab, nextCell.position, Quaternion.identity) as GameObject;
                cubePath.name = string.Format("{0},{1}", nextCell.position.x, nextCell.position.z);
                cubePath.transform.parent = transform;

                AddAdjacents(nextCell);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
