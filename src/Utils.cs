using UnityEngine;

public static class Utils
{
    /// <summary>
    /// This gives the target's position in the local space of root, with z at 0.
    /// </summary>
    public static Vector3 Get2DRectPos(RectTransform root, RectTransform target)
    {
        return Get2DRectPos(root, target.position);
    }

    public static Vector3 Get2DRectPos(RectTransform root, Vector3 worldPos)
    {
        Vector3 local = worldPos - root.position;
        return new Vector3(local.x, local.y, 0);
    }

    /// <summary>
    /// This turns a position about the screen's centre into Android screen coordinates, whose
    /// origin is the top left and whose y runs down.
    /// </summary>
    public static Vector2 GetAndroidScreenPos(Vector2 pos)
    {
        return new Vector2(Screen.width / 2 + pos.x, Screen.height / 2 - pos.y);
    }
}
