/// <summary>
/// These are the names of the events that pass through EventDispatcher. Each value is its own name.
/// </summary>
public static class GlobalEventsName
{
    /// <summary>
    /// EventDispatcher matches these names as exact strings, so each constant's text is its key.
    /// Two constants with equal text would share listeners. A sender must also use the same
    /// argument types as the listener, or its Notify finds nothing.
    /// </summary>
    public const string Events_CloseGuide = "Events_CloseGuide";
    /// <summary>
    /// Program raises this with no argument right after setting LevelManager.Instance.CurLevelCore,
    /// so the new score reaches listeners through LevelManager rather than through the event.
    /// </summary>
    public const string Events_DestroyBlokcer = "Events_DestroyBlokcer";
    /// <summary>
    /// Program raises this with no argument, after the star scores are filled and before the game
    /// status arrives.
    /// </summary>
    public const string Events_EnterGame = "Events_EnterGame";
    public const string Events_GuideDailyMissionBtnClick = "Events_GuideDailyMissionBtnClick";
    public const string Events_GuideReceiveBtnClick = "Events_GuideReceiveBtnClick";
    public const string Events_OnBubbleGuideChangeSorting = "Events_OnBubbleGuideChangeSorting";
    public const string Events_OnBubbleGuideResetSorting = "Events_OnBubbleGuideResetSorting";
    public const string Events_OnCardArrive = "Events_OnCardArrive";
    /// <summary>
    /// UIBubbleFragmentRoot listens with Action&lt;int, bool&gt; and writes the int as the fragment
    /// count. A sender must call Notify&lt;int, bool&gt;, for example with 4 and true to show 4;
    /// with any other types the cast in Notify yields null and the counter stays unchanged.
    /// </summary>
    public const string Events_OnFragmentsCollectAniDone = "Events_OnFragmentsCollectAniDone";
    public const string Events_OnFragmentsGetTiledInfo = "Events_OnFragmentsGetTiledInfo";
    /// <summary>
    /// UICtrlGestureGuidance listens with Action&lt;int&gt; and hides its hand only when the int
    /// equals the type it is showing. Sending 2 while type 5 is shown leaves the hand up.
    /// </summary>
    public const string Events_OnGestureGuidanceCheck = "Events_OnGestureGuidanceCheck";
    public const string Events_OnGetMoneyBtnAniStop = "Events_OnGetMoneyBtnAniStop";
    public const string Events_OnGetMoneyGroupGuideCheck = "Events_OnGetMoneyGroupGuideCheck";
    public const string Events_OnGetMoneyGroupGuideStart = "Events_OnGetMoneyGroupGuideStart";
    public const string Events_OnPiggyGuideCheck = "Events_OnPiggyGuideCheck";
    public const string Events_OnPiggyGuideStart = "Events_OnPiggyGuideStart";
    public const string Events_OnQuickFlyEffectDone = "Events_OnQuickFlyEffectDone";
    public const string Events_OnRefreshIngotsValue = "Events_OnRefreshIngotsValue";
    public const string Events_OnWeakGuideChecked = "Events_OnWeakGuideChecked";
    public const string Events_ReLoadingGame = "Events_ReLoadingGame";
    public const string Events_Receive_CashRedPacket = "Events_Receive_CashRedPacket";
    /// <summary>
    /// This is raised with no argument after User.Instance.GameStatusData is set, so the status
    /// must be stored before the notify.
    /// </summary>
    public const string Events_Receive_GameStatus = "Events_Receive_GameStatus";
    public const string Events_Receive_HideRedPacketRain = "Events_Receive_HideRedPacketRain";
    public const string Events_Receive_NewUserWelfare = "Events_Receive_NewUserWelfare";
    public const string Events_Receive_OnAddBubbleEvent = "Events_Receive_OnAddBubbleEvent";
    public const string Events_Receive_OnBonusDogsCollectAni = "Events_Receive_OnBonusDogsCollectAni";
    public const string Events_Receive_OnBonusDogsEntrance = "Events_Receive_OnBonusDogsEntrance";
    public const string Events_Receive_OnCoinCardCountChangeEvent = "Events_Receive_OnCoinCardCountChangeEvent";
    public const string Events_Receive_OnGetRankInfoEvent = "Events_Receive_OnGetRankInfoEvent";
    public const string Events_Receive_OnGetSoundConfigEvent = "Events_Receive_OnGetSoundConfigEvent";
    public const string Events_Receive_OnHideGestureGuidanceEvent = "Events_Receive_OnHideGestureGuidanceEvent";
    public const string Events_Receive_OnLimitTimeActivityEvent = "Events_Receive_OnLimitTimeActivityEvent";
    public const string Events_Receive_OnLoadNextLevel = "Events_Receive_OnLoadNextLevel";
    public const string Events_Receive_OnLuckyBagEvent = "Events_Receive_OnLuckyBagEvent";
    public const string Events_Receive_OnMultipleEnterEvent = "Events_Receive_OnMultipleEnterEvent";
    public const string Events_Receive_OnReceiveCoinBtnHide = "Events_Receive_OnReceiveCoinBtnHide";
    public const string Events_Receive_OnReceiveCoinBtnShow = "Events_Receive_OnReceiveCoinBtnShow";
    public const string Events_Receive_OnReceiveUpgradeRedPacket = "Events_Receive_OnReceiveUpgradeRedPacket";
    /// <summary>
    /// This carries an int, as Program sends the 3 that it parses from JSON, so only
    /// Action&lt;int&gt; listeners run.
    /// </summary>
    public const string Events_Receive_OnRedPacketRain = "Events_Receive_OnRedPacketRain";
    public const string Events_Receive_OnRefreshDailyChestEvent = "Events_Receive_OnRefreshDailyChestEvent";
    public const string Events_Receive_OnRefreshTaskCount = "Events_Receive_OnRefreshTaskCount";
    public const string Events_Receive_OnSetGameSoundEnableEvent = "Events_Receive_OnSetGameSoundEnableEvent";
    public const string Events_Receive_OnSetIngotsValue = "Events_Receive_OnSetIngotsValue";
    public const string Events_Receive_OnShowCollectStorageCoinAnimEventData = "Events_Receive_OnShowCollectStorageCoinAnimEventData";
    public const string Events_Receive_OnShowGestureGuidanceEvent = "Events_Receive_OnShowGestureGuidanceEvent";
    public const string Events_Receive_OnShowGoldCardGuideEvent = "Events_Receive_OnShowGoldCardGuideEvent";
    public const string Events_Receive_OnShowHandGuide = "Events_Receive_OnShowHandGuide";
    public const string Events_Receive_OnShowIngotsWithdrawGuideEvent = "Events_Receive_OnShowIngotsWithdrawGuideEvent";
    public const string Events_Receive_OnShowStorageCoinBubbleEvent = "Events_Receive_OnShowStorageCoinBubbleEvent";
    public const string Events_Receive_OnShowStorageRewardGuide = "Events_Receive_OnShowStorageRewardGuide";
    public const string Events_Receive_RefreshCoinValue = "Events_Receive_RefreshCoinValue";
    public const string Events_Receive_RefreshRedPacketValue = "Events_Receive_RefreshRedPacketValue";
    public const string Events_Receive_RemoveNewUserWelfare = "Events_Receive_RemoveNewUserWelfare";
    public const string Events_Receive_ShowDailyTaskGuide = "Events_Receive_ShowDailyTaskGuide";
    public const string Events_Receive_ShowFloatTreasureBox = "Events_Receive_ShowFloatTreasureBox";
    public const string Events_Receive_ShowLotteryState = "Events_Receive_ShowLotteryState";
    /// <summary>
    /// This name is spelled Recerve, unlike the Receive names, in both its constant and its text,
    /// so it matches only itself.
    /// </summary>
    public const string Events_Recerve_OnHideBonusDogsEntrance = "Events_Recerve_OnHideBonusDogsEntrance";
}
