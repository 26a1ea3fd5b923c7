using UnityEngine;

public class QuickCoinRoot : MonoBehaviour
{
    public void Init()
    {
    }

    public void Quit()
    {
    }

    /// <summary>
    /// This is null while the quick coin is hidden, so no guide points at it.
    /// </summary>
    public RectTransform GetQuickCoinRect()
    {
        return gameObject.activeSelf ? (RectTransform)transform : null;
    }
}
