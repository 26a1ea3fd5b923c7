/*
 * Sets the fill image to the given fraction at once, with no animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUISlicedProgress : MonoBehaviour
{
    public Image Fill_img;

    public void ShowProgress(float value)
    {
        Fill_img.fillAmount = value;
    }
}
