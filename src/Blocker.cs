using UnityEngine;

/// <summary>
/// This is a block on the board, at its world position.
/// </summary>
public class Blocker
{
    public Vector3 Position;
}
