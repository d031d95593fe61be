/*
 * A grid node holding its position, its neighbour list, and a random weight that decides which
 * frontier cell is carved next.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cell
{
    public List<Cell> Adjacents;
    public Vector3 position;
    public int weight;
    public int AdjacentsOpened;

    public Cell(int x, int y, int z)
    {
        position = new Vector3(x, y, z);
        AdjacentsOpened = 0;
        Adjacents = new List<Cell>();
    }

     public static int SortByLowestWeight(Cell cellA, Cell cellB)
     {
         return cellA.weight.CompareTo(cellB.weight);
     }
}
