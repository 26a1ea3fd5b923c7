using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is the strong guide: a highlight over its target and a tap on it. The guide type decides
/// which events the showing and the tap send.
/// </summary>
public class UICtrlGuide : UICtrlBase
{
    public RectTransform Highlight_rect;
    public Button Guide_btn;

    private ENGuideType m_guideType = ENGuideType.enNone;

    /// <summary>
    /// args are the highlight's position in the game screen's root, the guide type and a flag that
    /// only the storage guide sets.
    /// </summary>
    public override void ShowUI(object[] args)
    {
        Highlight_rect.localPosition = (Vector3)args[0];
        m_guideType = (ENGuideType)args[1];
        switch (m_guideType)
        {
            case ENGuideType.enPiggy:
                EventDispatcher.Notify(GlobalEventsName.Events_OnPiggyGuideStart);
                break;
            case ENGuideType.enGetMoneyIngots:
                EventDispatcher.Notify(GlobalEventsName.Events_OnGetMoneyGroupGuideStart);
                break;
            case ENGuideType.en_Bubble:
                EventDispatcher.Notify(GlobalEventsName.Events_OnBubbleGuideChangeSorting);
                break;
        }
    }

    protected override void AddEvents()
    {
        Guide_btn.onClick.AddListener(OnClickGuide);
        EventDispatcher.AddListener(GlobalEventsName.Events_CloseGuide, CloseUI);
    }

    protected override void RemoveEvents()
    {
        Guide_btn.onClick.RemoveListener(OnClickGuide);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_CloseGuide, CloseUI);
    }

    private void OnClickGuide()
    {
        // The withdraw and daily task handlers close the guide through Events_CloseGuide. Every
        // other type closes it here, after its check event.
        switch (m_guideType)
        {
            case ENGuideType.enGetMoney:
                EventDispatcher.Notify(GlobalEventsName.Events_GuideReceiveBtnClick);
                return;
            case ENGuideType.enDailyMission:
                EventDispatcher.Notify(GlobalEventsName.Events_GuideDailyMissionBtnClick);
                return;
            case ENGuideType.enPiggy:
                EventDispatcher.Notify(GlobalEventsName.Events_OnPiggyGuideCheck);
                break;
            case ENGuideType.enGetMoneyIngots:
                EventDispatcher.Notify(GlobalEventsName.Events_OnGetMoneyGroupGuideCheck);
                break;
            case ENGuideType.en_Bubble:
                EventDispatcher.Notify(GlobalEventsName.Events_OnBubbleGuideResetSorting);
                break;
            case ENGuideType.en_GetMoneyBtn:
                EventDispatcher.Notify(GlobalEventsName.Events_OnGetMoneyBtnAniStop);
                break;
        }
        CloseUI();
    }
}
