/*
 * A panel component whose GetRect returns its own transform cast to RectTransform.
 */
using UnityEngine;

public class GoldCardRoot : MonoBehaviour
{
    public void OnInit()
    {
    }

    public void OnQuit()
    {
    }

    public RectTransform GetRect()
    {
        return (RectTransform)transform;
    }
}
