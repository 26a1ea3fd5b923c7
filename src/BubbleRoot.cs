using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This holds the floating bubbles on the right of the screen. The first bubble is the one that
/// the guides point at.
/// </summary>
public class BubbleRoot : MonoBehaviour
{
    public Canvas RootCanvas;

    private List<RectTransform> m_bubbles = new List<RectTransform>();

    public void InitBubbleRoot()
    {
    }

    public void AddBubbles(string txt, int value)
    {
        GameObject bubble = new GameObject("Bubble_" + value);
        bubble.transform.SetParent(transform, false);
        bubble.AddComponent<Text>().text = txt;
        m_bubbles.Add((RectTransform)bubble.transform);
    }

    public RectTransform GetGuideBubbleTrans()
    {
        return m_bubbles.Count > 0 ? m_bubbles[0] : null;
    }

    /// <summary>
    /// During the bubble guide the bubbles draw on the UI layer at order 998, above the guide mask.
    /// </summary>
    public void ChangeSorting()
    {
        RootCanvas.sortingLayerName = "UI";
        RootCanvas.sortingOrder = 998;
    }

    public void ResetAllSorting()
    {
        RootCanvas.sortingLayerName = "Default";
        RootCanvas.sortingOrder = 1;
    }
}
