using UnityEngine;

/// <summary>
/// This shows the gesture hand over one target at a time and hides it when that target's type is
/// checked.
/// </summary>
public class UICtrlGestureGuidance : UICtrlBase
{
    public RectTransform Hand_rect;

    private int m_handType = -1;

    public override void ShowUI(object[] args)
    {
        HideHand(m_handType);
    }

    protected override void AddEvents()
    {
        EventDispatcher.AddListener<int>(GlobalEventsName.Events_OnGestureGuidanceCheck, HideHand);
    }

    protected override void RemoveEvents()
    {
        EventDispatcher.RemoveListener<int>(GlobalEventsName.Events_OnGestureGuidanceCheck, HideHand);
    }

    /// <summary>
    /// pos is in the local space of the game screen's root.
    /// </summary>
    public void ShowHand(Vector3 pos, ShowGestureGuidanceEventData data)
    {
        Hand_rect.SetParent(transform, false);
        Hand_rect.localPosition = pos;
        ShowHand(data.type);
    }

    public void ShowHand(RectTransform target, ShowGestureGuidanceEventData data)
    {
        Hand_rect.SetParent(target, false);
        Hand_rect.localPosition = Vector3.zero;
        ShowHand(data.type);
    }

    public void HideHand(int type)
    {
        if (type == m_handType)
        {
            Hand_rect.gameObject.SetActive(false);
            m_handType = -1;
        }
    }

    private void ShowHand(int type)
    {
        m_handType = type;
        Hand_rect.gameObject.SetActive(true);
    }
}
