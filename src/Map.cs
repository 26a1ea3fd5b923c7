using System.Collections.Generic;

/// <summary>
/// This is the board. A tile that has been destroyed is null in Tiles.
/// </summary>
public class Map
{
    public List<Blocker> Tiles = new List<Blocker>();

    /// <summary>
    /// This gives the index of a tile still on the board, or -1 when none is left.
    /// </summary>
    public int CheckEnd()
    {
        return Tiles.FindIndex(tile => tile != null);
    }

    public Blocker GetTiled(int index)
    {
        return Tiles[index];
    }
}
