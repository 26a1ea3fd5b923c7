/*
 * Drives the main game screen's overlay: level and score labels, the star progress bar, currency
 * counts, entrance buttons for side features, and the guide flows that point at those buttons.
 * AddEvents binds button clicks and dispatcher events and starts the child roots, and RemoveEvents
 * undoes both. Most handlers read a data object already placed on User.Instance, refresh widgets
 * from it and report taps through AndroidManager. Tick advances frame timers for closing the
 * welfare guides, the red packet rain countdown, the bonus collect popup and the delayed
 * weak-guide hand. OnEnterGame has to run before the score bar, gesture guidance and coin card
 * handlers do useful work, since it sets them up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;
using Random = System.Random;

/// <summary>
/// Its public references are never assigned in this class, so they come from serialized scene or
/// prefab data; most handlers use them without null checks, while the child roots are checked
/// before each use.
/// </summary>
public class UICtrlGame : UICtrlBase
{
    /// <summary>
    /// Outline and fill colours for the score, level and currency labels, one set per flavour:
    /// DEFAULT for any unlisted flavour id, STYLE2 for "shell" and STYLE3 for "star5".
    /// OnChangeFontColor is where they are applied.
    /// </summary>
    private Color DEFAULT_SCORE_OUTLINE_COLOR = new Color(0.97f, 0.85f, 0.43f, 0.76f);
    private Color STYLE2_SCORE_OUTLINE_COLOR = new Color(0.82f, 0.14f, 0f, 0.76f);

    private Color DEFAULT_SCORE_COLOR = new Color(0.97f, 0.854f, 0.43f, 1);
    private Color STYLE2_SCORE_COLOR = new Color(1, 1, 1, 1f);

    private Color DEFAULT_LEVEL_TXT_COLOR = new Color(1, 1, 1, 1);
    private Color STYLE2_LEVEL_TXT_COLOR = new Color(0.88f, 0.13f, 0f, 1f);

    private Color DEFAULT_RECEIVE_COUNT_COLOR = new Color(1, 1, 1, 1);
    private Color STYLE2_RECEIVE_COUNT_COLOR = new Color(1f, 0.96f, 0.74f, 1f);
    private Color DEFAULT_RECEIVE_MONEY_COLOR = new Color(0.81f, 0.11f, 0.17f, 1);
    private Color STYLE2_RECEIVE_MONEY_COLOR = new Color(0.48f, 0.16f, 0f, 1f);

    private Color STYLE3_LEVEL_TXT_COLOR = new Color(1, 0.941f, 0f, 1);
    private Color STYLE3_SCORE_COLOR = Color.white;
    private Color STYLE3_SCORE_OUTLINE_COLOR = new Color(0.733f, 0.082f, 0.051f, 0.502f);

    /// <summary>
    /// Semi-transparent black tint that NewUserWelfare puts on both the welfare guide background
    /// and its circle just before the open clip plays, so every opening starts from the same tint.
    /// </summary>
    private Color m_oriColor = new Color(0, 0, 0, 0.627451f);
    /// <summary>
    /// Read only by OnRedPacketGuide, where it limits the forced layout rebuild of the top and
    /// middle groups to the first adaptation done there.
    /// </summary>
    private bool m_isFirstLaunch = true;
    /// <summary>
    /// Set once the notch offset and top background sizing have been applied by OnEnterGame or
    /// OnRedPacketGuide; both check it, so TopOffset is subtracted from the base positions once
    /// rather than on each entry or guide.
    /// </summary>
    private bool m_isAlreadyAdapt = false;

    public bool IsAlreadyAdapt { get { return m_isAlreadyAdapt; } }
    #region 首页按钮
    public GameObject Root;
    public Button Head;
    public Button TreasureBox;
    public RectTransform TreasureBox_rect;
    public Image SliderHighLightProgress;

    public RectTransform CoinFlyStart;
    public RectTransform CoinIconRect;
    public RectTransform RedPacketFlyStart;
    public GameObject RedPacketRoot;
    public Button RedPacket;
    public Text RedPacket_Text;

    public Button NewuserWelfare;
    public GameObject NewuserWelfareRoot;

    public Button Task;
    public RectTransform Task_rect;

    public RawImage HeadImg;
    public RectTransform RootRect;

    public Text NewuserWelfareNum_txt;

    public GameObject NewuserWelfareGuide;
    public Text NewuserWelfareTargetTips_txt;
    public RectTransform NewuserWelfareTargetTipsTxt_rect;
    public RectTransform NewuserWelfareTargetTips_rect;
    public GameObject NewuserWelfareTargetTips;
    public GameObject NewuserWelfareGuideRoot_obj;

    public GameObject NewuserWelfareBG_obj;
    public Image NewuserWelfareBG_img;
    public Image NewuserWelfareSircle_img;

    public Animation NewuserWelfareGuide_ani;
    public Animation NewuserWelfareGuideBGChange_ani;
    public Animation NewuserWelfareGuideSircleChange_ani;

    public GameObject NewuerWelfareCanReceiveRoot_obj;
    public GameObject NewuerWelfareCanReceiveRoot_obj_new;
    public Text NewuerWelfareCanReceiveRoot_txt_new;
    public Animation NewuerWelfareTask_ani;
    public GameObject NewuerWelfareTaskRoot_obj;

    public RectTransform TopGroup_rect;
    public RectTransform MiddleGroup_rect;

    public Animation TreasureBoxAni;

    private const string BOX_FLY_CLIP_NAME = "Anim_boxfly";

    /// <summary>
    /// Base anchored y positions before the notch shift; the adaptation subtracts
    /// User.Instance.TopOffset, so with an offset of 40 the top group lands at -104 and the middle
    /// group at -415.
    /// </summary>
    private const float TOP_GROUP_ORI_Y_POS = -64f; // 刘海后,顶部区域下移距离
    private const float MIDDLE_GROUP_ORI_Y_POS = -375f; //  刘海后,中间区域位置距离
    #endregion

    #region 首页事件按钮
    public GameObject RedPackageRain_Root_obj;
    public Button RedPackageRain_Click_btn;
    public GameObject RedPackageRain_ReceiveSignal_obj;
    public GameObject RedPackageRain_TimeCount_obj;
    public Text RedPackageRain_TimeCount_txt;

    public GameObject Lottery_Root_obj;
    public Button Lottery_Click_btn;

    public GameObject ReceiveCoin_Root_obj;
    public Button ReceiveCoin_btn;

    public GameObject LuckyBox_obj;
    public Button LuckyBox_btn;
    public GameObject LuckyBoxCorner_obj;
    public Text LuckyBoxCorner_txt;

    public GameObject BonusDogsEntrance_obj;
    public Button BonusDogsEntrance_btn;
    public GameObject BonusDogsCollectAni_obj;
    public Text BonusDogsEntranceValue_txt;
    public Text BonusDogsCollectAniProgress_txt;
    public Image BonusDogsCollectAniProgress_img;
    public Animation BonusDogsCollectAni_ani;

    private const string BONUSDOGS_OPEN_CLIP_NAME = "Anim_bonusdogs_open";
    private const string BONUSDOGS_CLOSE_CLIP_NAME = "Anim_bonusdogs_close";

    /// <summary>
    /// Played by the en_GetMoneyBtn weak guide and rewound to its first frame by OnCloseGetMoneyAni
    /// when the dispatcher reports that guide has stopped.
    /// </summary>
    private const string GET_MONEY_BTN_REMIND_CLIP_NAME = "Anim_guide_getmoneybtn";
    #endregion

    #region 信息组/进度条/星星
    public Text NewCurrentLevel_txt;
    public Text NewCurrentScore_txt;

    public Text RankSystem_CurrentLevel_txt;
    public Text RankSystem_CurrentScore_txt;

    public GUIProgress NewScoreSlider_progress;

    public List<StarGoData> NewStarGoList;

    public GameObject NewLevelGroup_obj;
    public Transform NewScoreFly_trans;

    /// <summary>
    /// One star on the score bar. ResetProgressBar rewinds Anim and shows NormalStar with
    /// HightLightStar hidden; RefreshNewScoreSlider plays Anim while HightLightStar is inactive.
    /// Entries 0 to 2 are indexed directly, index 2 once the star level reaches 3.
    /// </summary>
    [Serializable]
    public class StarGoData
    {
        public GameObject Root;
        public Animation Anim;
        public GameObject NormalStar;
        public GameObject HightLightStar;
    }
    #endregion

    #region 虚弱引导
    public GameObject WeakGuideRoot_obj;
    public RectTransform WeakGuideRoot_rect;

    public RectTransform ReceiveMoneyBoxBtn_rect;
    public RectTransform LuckyBoxBtn_rect;
    public RectTransform LotteryBtn_rect;

    public GameObject DailyMissionCorner_obj;
    public Text DailyMissionCorner_txt;
    public Image WeakHand_img;
    public Animation WeakHand_ani;

    /// <summary>
    /// Hand image tints: fully transparent while the weak guide is hidden or waiting out its delay,
    /// opaque once DelayWeakHand shows it.
    /// </summary>
    private Color m_emptyColor = new Color(1, 1, 1, 0f);
    private Color m_fullColor = new Color(1, 1, 1, 1);
    #endregion

    #region 气泡提示逻辑
    public BubbleRoot BubbleRootMono;
    #endregion

    #region 幸运包逻辑
    public GameObject LuckyBag_obj;
    public Button LuckyBag_btn;
    public Text LuckyBag_txt;
    public Image LuckyBagSlider_img;
    public GameObject LuckyBagSliderGroup_obj;
    #endregion

    #region 快速获得/吸入效果逻辑
    public GetMoneyOptimizeRoot GetmoneyOptimizeMono;
    public DoubleCardRoot DoubleCardMono;
    /// <summary>
    /// Opened in OnEnterGame and closed and cleared in CloseUI; the gesture guidance handlers
    /// return at once while it is null.
    /// </summary>
    private UICtrlGestureGuidance m_gestureGuidance;
    private const string NEWUSERWELFARE_GUIDE_OPEN_CLIP_NAME = "Anim_UI_NewerWelfareGuideImg_open";
    private const string NEWUSERWELFARE_GUIDE_CLOSE_CLIP_NAME = "Anim_UI_NewerWelfareGuideImg_close";
    private const string NEWUSERWELFARE_TASK_OPEN_CLIP_NAME = "Anim_UI_ActivityStartTips_open";
    private const string NEWUSERWELFARE_TASK_CLOSE_CLIP_NAME = "Anim_UI_ActivityStartTips_close";
    private const string NEWUSERWELFARE_GUIDE_BGCHANGE_CLIP_NAME = "Anim_UI_NewerWelfare_GuideBG_Change";

    /// <summary>
    /// Cached avatar texture. While it is null, each game status with a head URL starts a download;
    /// OnReLoadingGame clears it so the next status fetches the image again.
    /// </summary>
    private Texture2D m_curUserHeadIcon;

    /// <summary>
    /// Timer for closing the welfare guide: CloseGuide arms it with the close clip's length, and
    /// Tick deactivates the guide root and background once it runs out.
    /// </summary>
    private bool m_timerSwitch = false;
    private float m_timer = 0f;
    private float m_waitTime = 0f;

    /// <summary>
    /// Same scheme for the welfare task tips: OnClickNewuserWelfare arms it, Tick hides the tips
    /// and opens the welfare page when it expires, and taps on the entrance are ignored while it is
    /// armed.
    /// </summary>
    private bool m_tasktimerSwitch = false;
    private float m_tasktimer = 0f;
    private float m_taskwaitTime = 0f;
    #endregion

    public bool IsAlreadyShowFirstGuide { get { return m_isAlreadyShowGuide; } }
    private bool m_isAlreadyShowGuide = false;

    #region 全屏开关
    public Button SoundSetting;
    public Button SoundSetting_Screen;
    public GameObject SoundGroup;
    #endregion

    #region 等级系统
    public GameObject OldLevelInfoGroup_obj;
    public RectTransform HeadResposeArea_rect;

    public GameObject RankSystem_LevelInfoGroup_obj;
    public GameObject RankSystem_HeadRank_obj;
    public Image RankSystem_HeadRank_img;
    public Text RankSystem_HeadRank_txt;
    public GameObject RankSystem_HeadRank_SliderGroup_obj;
    public Image RankSystem_RankSymbol_img;
    public GUISlicedProgress RankSystem_RankSymbol_sliceProgress;
    public Text RankSystem_RankSymbol_progress_txt;
    public Button RankSystem_RankPanel_Btn;
    public List<RankSystemUIData> RankSystem_Sprites;
    #endregion

    #region 新增功能区
    public RedPackageRoot RedPackageMono;
    public LimitTimeActivityRoot LimitTimeActMono;
    public PiggyRoot PiggyRoot;
    public RectTransform PiggyFlyEnd_rect;

    #region 领钱界面引导
    public RectTransform GetMoneyBtnGuideHolder_rect;
    public Animation GetMoneyBtnGuide_ani;
    public Image GetMoneyBtnGuideLight_img;
    #endregion
    #endregion

    public QuickCoinRoot QuickCoinMono;

    #region 星星图片主题色
    public Outline Score_outLine;
    public Text Score_txt;
    public Text Level_txt;
    public Text LevelCount_txt;
    #endregion

    public GetMoneyRoot GetMoneyMono;
    public UIBubbleFragmentRoot UIBubbleFragmentMono;
    public SerialPiecesRoot SerialPiecesMono;

    /// <summary>
    /// Anchored position of the rank symbol while the rank progress bar is visible; without the bar
    /// the symbol goes back to the origin.
    /// </summary>
    private Vector2 Symbol_Normal_V2 = new Vector2(0, 18);
    /// <summary>
    /// Shares of the score bar for the stretch up to each star threshold. They add up to 1, so a
    /// score exactly at the third threshold fills the bar.
    /// </summary>
    private float m_oneStarScoreScale = 0.35f;
    private float m_twoStarScoreScale = 0.3f;
    private float m_threeStarScoreScale = 0.35f;
    /// <summary>
    /// Seconds the bonus collect popup stays open before its close clip plays.
    /// </summary>
    private float m_bonusDogsWaitTime = 3f;

    #region 卡片引导
    public FlyCardRoot FlyCardMono;
    public Animation CardGroup_ani;
    public Text CardCount_txt;
    public GameObject CardMonoRoot_obj;
    public RectTransform CardEndPos_rect;
    #endregion

    #region 今日超黑背景
    public RectTransform TopBG_rect;
    public Image TopBG_img;
    #endregion

    public RectTransform BomberStart_rect;

    #region 鲸鱼头像关卡模式
    public HeadLevelRoot HeadLevelMono;
    #endregion

    #region 金卡模式
    public GoldCardRoot GoldCardMono;
    #endregion

    #region 虚弱引导
    private const string CARD_GROUP_ANIM_NAME = "Anim_UI_common_collect";
    /// <summary>
    /// Set by OnInitCoinCard from the Android side; until it is true, coin card count events are
    /// ignored.
    /// </summary>
    private bool m_coinCardSwitch = false;

    /// <summary>
    /// Delay before the weak-guide hand appears. OnShowWeakGuide arms it for most weak types, and
    /// DelayWeakHand counts it down from Tick.
    /// </summary>
    private bool m_delaySwitch_weakHand = false;
    private float m_delayTimer_weakHand = 0f;
    private float m_delayWaitTime_weakHand = 0.2f;
    #endregion

    #region 红包雨逻辑
    /// <summary>
    /// Countdown for the red packet rain button, in seconds, reduced each frame in Tick while the
    /// switch is on.
    /// </summary>
    private bool m_RedPacketRainTimecountSwitch = false;
    private double m_RedPacketTotalSeconds = 0;
    #endregion

    /// <summary>
    /// Close timer for the bonus collect popup, restarted by each OnShowBonusDogsCollectAni call.
    /// </summary>
    private bool m_bonusDogsSwitch = false;
    private float m_bonusDogsWaitTimer = 0;

    /// <summary>
    /// Opening the UI leaves the screen hidden; OnEnterGame makes Root visible and OnQuitGame hides
    /// it again.
    /// </summary>
    public override void ShowUI(object[] args)
    {
        Root.SetActive(false);
    }

    /// <summary>
    /// Binds the button clicks and dispatcher events the screen reacts to, then starts each child
    /// root that is assigned; RemoveEvents mirrors both halves with the same delegates. The null
    /// checks let any child root be left unassigned.
    /// </summary>
    protected override void AddEvents()
    {
        Head.onClick.AddListener(OnClickHead);
        TreasureBox.onClick.AddListener(OnClickTreasureBox);
        RedPacket.onClick.AddListener(OnClickRedPacket);
        NewuserWelfare.onClick.AddListener(OnClickNewuserWelfare);
        Task.onClick.AddListener(OnClickTask);

        RedPackageRain_Click_btn.onClick.AddListener(OnClickRedPackageRain);
        Lottery_Click_btn.onClick.AddListener(OnClickLotteryBtn);

        ReceiveCoin_btn.onClick.AddListener(OnClickReceiveCoinBtn);
        LuckyBox_btn.onClick.AddListener(OnClickLuckyBox);
        BonusDogsEntrance_btn.onClick.AddListener(OnClickBonusDogsBtn);

        LuckyBag_btn.onClick.AddListener(OnClickLuckyBag);
        SoundSetting.onClick.AddListener(OnClickSoundSetting);
        SoundSetting_Screen.onClick.AddListener(OnClickSoundSettingScreen);
        RankSystem_RankPanel_Btn.onClick.AddListener(OnClickRankSystem);

        // 监听
        EventDispatcher.AddListener(GlobalEventsName.Events_EnterGame, OnEnterGame);
        EventDispatcher.AddListener(GlobalEventsName.Events_ReLoadingGame, OnReLoadingGame);
        EventDispatcher.AddListener(GlobalEventsName.Events_CloseGuide, CloseGuide);
        EventDispatcher.AddListener(GlobalEventsName.Events_DestroyBlokcer, OnBlockerDestroy);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_ShowFloatTreasureBox, ShowFloatTreasureBox);
        EventDispatcher.AddListener<long>(GlobalEventsName.Events_Receive_RefreshCoinValue, RefreshCoinValue);
        EventDispatcher.AddListener<long>(GlobalEventsName.Events_OnRefreshIngotsValue, OnRefreshIngotsValue);


        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_CashRedPacket, CashRedPacket);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_NewUserWelfare, NewUserWelfare);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_RemoveNewUserWelfare, RemoveNewUserWelfare);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_GameStatus, OnGetGameStatus);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnLoadNextLevel, OnLoadNextLevel);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_HideRedPacketRain, HideRedPacketRain);
        EventDispatcher.AddListener<int>(GlobalEventsName.Events_Receive_OnRedPacketRain, OnRedPacketRain);
        EventDispatcher.AddListener<bool>(GlobalEventsName.Events_Receive_ShowLotteryState, ShowLotteryState);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnReceiveCoinBtnShow, OnReceiveCoinBtnShow);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnReceiveCoinBtnHide, OnReceiveCoinBtnHide);
        EventDispatcher.AddListener<float>(GlobalEventsName.Events_Receive_OnBonusDogsEntrance, OnShowBounsDogsBtn);
        EventDispatcher.AddListener<float>(GlobalEventsName.Events_Receive_OnBonusDogsCollectAni, OnShowBonusDogsCollectAni);
        EventDispatcher.AddListener(GlobalEventsName.Events_Recerve_OnHideBonusDogsEntrance, OnHideBonusDogsEntrance);

        EventDispatcher.AddListener(GlobalEventsName.Events_GuideReceiveBtnClick, GuideReceiveMoneyBtnClick);
        EventDispatcher.AddListener(GlobalEventsName.Events_GuideDailyMissionBtnClick, GuideDailyMissionBtnClick);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_ShowDailyTaskGuide, OnShowDailyTaskGuide);
        EventDispatcher.AddListener(GlobalEventsName.Events_OnWeakGuideChecked, OnWeakGuideChecked);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnShowHandGuide, OnShowHandWeakGuide);
        EventDispatcher.AddListener<int>(GlobalEventsName.Events_Receive_OnRefreshTaskCount, OnRefreshDailyMissionIconCorner);

        // 右侧浮动区域
        EventDispatcher.AddListener<string, int>(GlobalEventsName.Events_Receive_OnAddBubbleEvent, OnAddBubbleEvent);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnLuckyBagEvent, OnReceiveLuckyBagEvent);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnLimitTimeActivityEvent, OnReceiveLimitTimeActivity);

        EventDispatcher.AddListener<double>(GlobalEventsName.Events_Receive_RefreshRedPacketValue, RefreshRedPacketValue);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnGetSoundConfigEvent, OnGetSoundConfig);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnGetRankInfoEvent, OnReceiveRankSystemEvent);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnRefreshDailyChestEvent, OnRefreshDailyChestEvent);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnMultipleEnterEvent, OnReceiveMultipleEnterEvent);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnReceiveUpgradeRedPacket, OnReceiveUpgradeRedPackage);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnShowStorageCoinBubbleEvent, OnReceivePiggyDialogEvent);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnShowCollectStorageCoinAnimEventData, OnReceivePiggyFlyCoinEvent);
        EventDispatcher.AddListener(GlobalEventsName.Events_OnGetMoneyBtnAniStop, OnCloseGetMoneyAni);

        EventDispatcher.AddListener(GlobalEventsName.Events_OnBubbleGuideChangeSorting, OnBubbleGuide);
        EventDispatcher.AddListener(GlobalEventsName.Events_OnBubbleGuideResetSorting, OnBubbleGuideDone);
        
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnShowGestureGuidanceEvent, OnShowGestureGuidanceEvent);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnHideGestureGuidanceEvent, OnHideGestureGuidanceEvent);
        
        EventDispatcher.AddListener(GlobalEventsName.Events_OnQuickFlyEffectDone, AsyncCoinCount);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnSetIngotsValue, OnSetIngotsValue);

        EventDispatcher.AddListener(GlobalEventsName.Events_OnPiggyGuideStart, OnPiggyGuideStart);
        EventDispatcher.AddListener(GlobalEventsName.Events_OnPiggyGuideCheck, OnPiggyGuideCheck);

        EventDispatcher.AddListener(GlobalEventsName.Events_OnGetMoneyGroupGuideStart, OnGetMoneyGroupGuideStart);
        EventDispatcher.AddListener(GlobalEventsName.Events_OnGetMoneyGroupGuideCheck, OnGetMoneyGroupGuideCheck);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnShowStorageRewardGuide, OnShowStorageRewardGuide);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnShowIngotsWithdrawGuideEvent, OnShowIngotsWithdrawGuideEvent);

        EventDispatcher.AddListener<Vector3, string>(GlobalEventsName.Events_OnFragmentsGetTiledInfo, OnFragmentsGetTiledInfo);

        EventDispatcher.AddListener(GlobalEventsName.Events_OnCardArrive, OnCardArrive);
        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnCoinCardCountChangeEvent, OnCoinCardCountChangeEvent);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnSetGameSoundEnableEvent, OnSetGameSoundEnableEvent);

        EventDispatcher.AddListener(GlobalEventsName.Events_Receive_OnShowGoldCardGuideEvent, OnShowGoldCardGuideEvent);


        // ui初始化
        if (GetmoneyOptimizeMono != null)
            GetmoneyOptimizeMono.Init();

        if (LimitTimeActMono != null)
            LimitTimeActMono.OnRegisterEvents();

        if (DoubleCardMono != null)
            DoubleCardMono.OnRegisterEvents();

        if (RedPackageMono != null)
            RedPackageMono.Init();

        if (PiggyRoot != null)
            PiggyRoot.Init();

        if (QuickCoinMono != null)
            QuickCoinMono.Init();

        if (GetMoneyMono != null)
            GetMoneyMono.OnInit();

        if (UIBubbleFragmentMono != null)
            UIBubbleFragmentMono.Init();

        if (SerialPiecesMono != null)
            SerialPiecesMono.Init();

        if (HeadLevelMono != null)
            HeadLevelMono.OnInit();

        if (GoldCardMono != null)
            GoldCardMono.OnInit();
    }

    /// <summary>
    /// Shows the screen and prepares it for a level: applies flavour colours and the notch
    /// adaptation, sends the coin and storage icon positions to the Android side, fills the level
    /// and score labels, empties the score bar and gives LevelManager the world positions its fly
    /// effects use. It also opens gesture guidance and the coin card entry, which later handlers
    /// depend on.
    /// </summary>
    public void OnEnterGame()
    {
        Root.SetActive(true);
        OnChangeFontColor();
        if (!m_isAlreadyAdapt)
        {
            // SetNativeSize below sizes the top background to its sprite before it is pinned to
            // its anchor.
            TopGroup_rect.anchoredPosition = new Vector2(0, TOP_GROUP_ORI_Y_POS - User.Instance.TopOffset);
            MiddleGroup_rect.anchoredPosition = new Vector2(0, MIDDLE_GROUP_ORI_Y_POS - User.Instance.TopOffset);
            TopBG_img.SetNativeSize();
            TopBG_rect.anchoredPosition = Vector2.zero;
            m_isAlreadyAdapt = true;
        }
        // The icon position is taken relative to RootRect, mapped to Android screen coordinates
        // and truncated to int before being sent.
        Vector2 resPos = Utils.GetAndroidScreenPos(Utils.Get2DRectPos(RootRect, CoinIconRect));
        AndroidManager.SetCoinIconPosition((int)resPos.x, (int)resPos.y);
        Vector2 storagePos = Utils.GetAndroidScreenPos(Utils.Get2DRectPos(RootRect, PiggyRoot.PiggyRoot_rect));
        AndroidManager.SetStorageIconPosition((int)storagePos.x, (int)storagePos.y);

        NewCurrentLevel_txt.text = User.Instance.MaxLevel.ToString();
        NewCurrentScore_txt.text = LevelManager.Instance.CurLevelCore.ToString();

        RankSystem_CurrentLevel_txt.text = User.Instance.MaxLevel.ToString();
        RankSystem_CurrentScore_txt.text = LevelManager.Instance.CurLevelCore.ToString();

        ResetProgressBar();

        // Seven positions passed in the order OnReceiveSliderRectPos expects: withdraw button,
        // coin fly start, coin icon, red packet fly start, score fly target, storage fly end and
        // bomber start. Only the score target is a plain Transform position.
        LevelManager.Instance.OnReceiveSliderRectPos(GetWorldPos(GetMoneyMono.GetMoneyBtn_rect), GetWorldPos(CoinFlyStart), GetWorldPos(CoinIconRect), GetWorldPos(RedPacketFlyStart), NewScoreFly_trans.position, GetWorldPos(PiggyFlyEnd_rect), GetWorldPos(BomberStart_rect));

        // The returned UI is kept so the gesture handlers can show and hide its hand and CloseUI
        // can close it.
        m_gestureGuidance = UIManager.Instance.OpenUI<UICtrlGestureGuidance>() as UICtrlGestureGuidance;

        OnInitCoinCard();

        BubbleRootMono.InitBubbleRoot();
    }

    /// <summary>
    /// Chooses colour and weight for the score, level and currency labels by the app's flavour id.
    /// Without GetMoneyMono nothing changes, not even the score and level labels. The "star5"
    /// branch leaves the currency labels untouched, so they keep whatever colours they already had.
    /// </summary>
    public void OnChangeFontColor()
    {
        string flavorId = AppFacade.Instance.FlavorId;
        
        //新样式功能
        if (GetMoneyMono == null)
        {
            return;
        }

        // Any flavour id other than "shell" or "star5" falls through to the default palette with
        // normal font weight.
        switch(flavorId)
        {
            case "shell":
                Level_txt.fontStyle = FontStyle.Bold;
                LevelCount_txt.fontStyle = FontStyle.Bold;
                Score_txt.color = STYLE2_SCORE_COLOR;
                Score_outLine.effectColor = STYLE2_SCORE_OUTLINE_COLOR;
                LevelCount_txt.color = STYLE2_LEVEL_TXT_COLOR;
                Level_txt.color = STYLE2_LEVEL_TXT_COLOR;
                GetMoneyMono.CoinCount_txt.color = STYLE2_RECEIVE_COUNT_COLOR;
                GetMoneyMono.CoinMoneyCount_txt.color = STYLE2_RECEIVE_COUNT_COLOR;
                GetMoneyMono.IgnotsCount_txt.color = STYLE2_RECEIVE_COUNT_COLOR;

                GetMoneyMono.CoinMoneyCount_outLine.effectColor = STYLE2_RECEIVE_MONEY_COLOR;
                GetMoneyMono.IgnotsMoneyCount_outline.effectColor = STYLE2_RECEIVE_MONEY_COLOR;
                break;
            case "star5":
                Level_txt.fontStyle = FontStyle.Bold;
                LevelCount_txt.fontStyle = FontStyle.Bold;
                Level_txt.color = STYLE3_LEVEL_TXT_COLOR;
                LevelCount_txt.color = STYLE3_LEVEL_TXT_COLOR;
                Score_txt.color = STYLE3_SCORE_COLOR;
                Score_outLine.effectColor = STYLE3_SCORE_OUTLINE_COLOR;
                break;
            default:
                Level_txt.fontStyle = FontStyle.Normal;
                LevelCount_txt.fontStyle = FontStyle.Normal;
                Score_txt.color = DEFAULT_SCORE_COLOR;
                Score_outLine.effectColor = DEFAULT_SCORE_OUTLINE_COLOR;
                LevelCount_txt.color = DEFAULT_LEVEL_TXT_COLOR;
                Level_txt.color = DEFAULT_LEVEL_TXT_COLOR;
                GetMoneyMono.CoinCount_txt.color = DEFAULT_RECEIVE_COUNT_COLOR;
                GetMoneyMono.CoinMoneyCount_txt.color = DEFAULT_RECEIVE_COUNT_COLOR;
                GetMoneyMono.IgnotsCount_txt.color = DEFAULT_RECEIVE_COUNT_COLOR;

                GetMoneyMono.CoinMoneyCount_outLine.effectColor = DEFAULT_RECEIVE_MONEY_COLOR;
                GetMoneyMono.IgnotsMoneyCount_outline.effectColor = DEFAULT_RECEIVE_MONEY_COLOR;
                break;
        }
        
    }

    /// <summary>
    /// Drops the cached head texture so the next game status download fetches the avatar again.
    /// </summary>
    public void OnReLoadingGame()
    {
        m_curUserHeadIcon = null;
    }

    /// <summary>
    /// Applies a fresh game status: downloads the avatar when a URL is given and none is cached,
    /// stores the highest level and refreshes both level labels, shows the coin balance, and opens
    /// the withdraw guide again when that is the pending guide type.
    /// </summary>
    public void OnGetGameStatus()
    {
        string headImageUrl = User.Instance.GameStatusData.head_image_url;

        // texture取不到, 每次都会创建一个新的下载
        if (!string.IsNullOrEmpty(headImageUrl) && null == m_curUserHeadIcon)
        {
            // The coroutine is started on AppFacade rather than on this screen, so its lifetime
            // follows AppFacade's object, not Root's visibility.
            InterceptableEnumerator download = new InterceptableEnumerator(DownLoadHeadIcon(headImageUrl));
            // A thrown exception starts the download once more. If that one throws as well, the
            // next game status update downloads it again, as the texture is still missing.
            download.RegisterCatchBlock((Exception e) =>
            {
                AppFacade.Instance.StartCoroutine(new InterceptableEnumerator(DownLoadHeadIcon(headImageUrl)));
            });
            AppFacade.Instance.StartCoroutine(download);
        }

        // highest_level is written to MaxLevel before RefreshInfoGroupDisplay, which reads it for
        // both level labels.
        User.Instance.MaxLevel = User.Instance.GameStatusData.highest_level;
        //从登录页和reloading出现
        RefreshInfoGroupDisplay();

        if (GetMoneyMono != null)
            GetMoneyMono.SetCurrencyCount(User.Instance.GameStatusData.coin_value, CurrencyType.Coin);
        // A pending withdraw guide is opened again on every status update until some other code
        // changes GuideType.
        if (User.Instance.GuideType == ENGuideType.enGetMoney)
        {
            OnRedPacketGuide();
        }
    }

    /// <summary>
    /// Fetches the image at url into a texture; passing true to DownloadHandlerTexture keeps the
    /// texture readable. The using block disposes the request once the coroutine finishes.
    /// </summary>
    private IEnumerator DownLoadHeadIcon(string url)
    {
        using (UnityWebRequest request = new UnityWebRequest(url))
        {
            DownloadHandlerTexture texDl = new DownloadHandlerTexture(true);
            request.downloadHandler = texDl;
            yield return request.SendWebRequest();

            // A network or HTTP error leaves the head as it is. On success, the downloaded texture
            // is kept and shown with a full white tint. If reading it throws, the field stays null,
            // so the catch block in OnGetGameStatus downloads it once more.
            if (!request.isNetworkError && !request.isHttpError)
            {
                m_curUserHeadIcon = texDl.texture;

                HeadImg.texture = m_curUserHeadIcon;
                HeadImg.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Hides the whole overlay; listeners stay registered, so events still update the hidden
    /// widgets.
    /// </summary>
    public void OnQuitGame()
    {
        Root.SetActive(false);
    }

    /// <summary>
    /// Starts closing the welfare guide only while it is showing: the close clip plays, the
    /// background-change clip plays on both the background and the circle, and the close clip's
    /// length is handed to the Tick timer, which deactivates the objects afterwards so the clip is
    /// not cut short.
    /// </summary>
    public void CloseGuide()
    {
        if (NewuserWelfareGuideRoot_obj.activeSelf)
        {
            NewuserWelfareGuide_ani.Play(NEWUSERWELFARE_GUIDE_CLOSE_CLIP_NAME);
            NewuserWelfareGuideBGChange_ani.Play(NEWUSERWELFARE_GUIDE_BGCHANGE_CLIP_NAME);
            NewuserWelfareGuideSircleChange_ani.Play(NEWUSERWELFARE_GUIDE_BGCHANGE_CLIP_NAME);
            m_waitTime = NewuserWelfareGuide_ani.GetClip(NEWUSERWELFARE_GUIDE_CLOSE_CLIP_NAME).length;
            m_timer = 0f;
            m_timerSwitch = true;
        }
    }

    /// <summary>
    /// Each timer here compares before adding Time.deltaTime, so its action fires on the first
    /// frame after the elapsed time reaches the wait. Example: with a 0.5 s wait and 0.1 s frames,
    /// the guide hides on roughly the sixth frame. After firing, the timer still gains one frame,
    /// which the next arming resets to 0.
    /// </summary>
    protected override void Tick()
    {
        if (m_timerSwitch)
        {
            if (m_timer >= m_waitTime)
            {
                NewuserWelfareGuideRoot_obj.SetActive(false);
                NewuserWelfareBG_obj.SetActive(false);
                m_timer = 0f;
                m_timerSwitch = false;
            }
            m_timer += Time.deltaTime;
        }

        if (m_tasktimerSwitch)
        {
            if (m_tasktimer >= m_taskwaitTime)
            {
                NewuerWelfareTaskRoot_obj.SetActive(false);
                // The welfare page opens only after the task tips' close clip has had its full
                // length.
                AndroidManager.GoToNewUserWelfarePage();
                m_tasktimer = 0f;
                m_tasktimerSwitch = false;
            }
            m_tasktimer += Time.deltaTime;
        }

        // The time text is written before subtracting, so the first frame shows the full starting
        // value; on the frame after the remaining time falls below zero, OnRedPackageTimeOver
        // turns the switch off.
        if (m_RedPacketRainTimecountSwitch)
        {
            if (m_RedPacketTotalSeconds >= 0)
            {
                RedPackageRain_TimeCount_txt.text = TimeUtils.GetFormatCountDownStr(m_RedPacketTotalSeconds);
                // Frame time is used here, as in the guide timers above, so this countdown
                // follows real elapsed time.
                m_RedPacketTotalSeconds -= Time.deltaTime;
            }
            else
                OnRedPackageTimeOver();
        }

        // Both helpers run every frame and return at once unless their own switch is on.
        ClosingBonusDogsCollectAni();

        DelayWeakHand();
    }

    /// <summary>
    /// After a block is destroyed, the current score is reread from LevelManager into both score
    /// labels and the bar is advanced.
    /// </summary>
    public void OnBlockerDestroy()
    {
        NewCurrentScore_txt.text = LevelManager.Instance.CurLevelCore.ToString();

        RankSystem_CurrentScore_txt.text = LevelManager.Instance.CurLevelCore.ToString();

        RefreshNewScoreSlider();
    }

    private void OnClickHead()
    {
        AndroidManager.GoToProfilePage();
    }

    /// <summary>
    /// The long value is narrowed to int for SetCurrencyCount; in C#'s default unchecked context, a
    /// value above int.MaxValue wraps around.
    /// </summary>
    public void RefreshCoinValue(long coinValue)
    {
        if (GetMoneyMono != null)
            GetMoneyMono.SetCurrencyCount((int)coinValue, CurrencyType.Coin);
    }
    public void OnRefreshIngotsValue(long ingotValue)
    {
        if (GetMoneyMono != null)
            GetMoneyMono.SetCurrencyCount((int)ingotValue, CurrencyType.Ignots);
    }

    /// <summary>
    /// normalizedTime is set to 0 so the fly clip restarts from its first frame even if it has
    /// played before; the box becomes visible after the clip has been started.
    /// </summary>
    public void ShowFloatTreasureBox()
    {
        TreasureBoxAni[BOX_FLY_CLIP_NAME].normalizedTime = 0f;
        TreasureBoxAni.Play(BOX_FLY_CLIP_NAME);
        TreasureBox.gameObject.SetActive(true);
    }

    /// <summary>
    /// The box hides as soon as it is tapped, and gesture guidance is told that its FloatBox target
    /// was used.
    /// </summary>
    private void OnClickTreasureBox()
    {
        TreasureBox.gameObject.SetActive(false);
        AndroidManager.ClickFloatTreasureBox();
        EventDispatcher.Notify(GlobalEventsName.Events_OnGestureGuidanceCheck, (int)GestureGuidanceEnum.FloatBox);
    }

    /// <summary>
    /// The root's own active flag follows enabled, and activeSelf reads that same flag back, so the
    /// amount is written only when enabled is true.
    /// </summary>
    public void CashRedPacket()
    {
        RedPacketRoot.SetActive(User.Instance.CashRedPacketData.enabled);
        if (RedPacketRoot.activeSelf)
        {
            RefreshRedPacketValue(User.Instance.CashRedPacketData.total);
        }
    }

    /// <summary>
    /// "f2" rounds to two decimals in the current culture, e.g. 3.456 becomes 3.46.
    /// </summary>
    public void RefreshRedPacketValue(double value)
    {
        RedPacket_Text.text = value.ToString("f2");
    }

    private void OnClickRedPacket()
    {
        AndroidManager.GoToCashRedPacketPage();
    }


    /// <summary>
    /// Taps are ignored while the tips' close timer is armed. Otherwise, visible task tips are
    /// closed first and the page opens from Tick when the clip ends; with no tips showing, the page
    /// opens at once.
    /// </summary>
    private void OnClickNewuserWelfare()
    {
        if (m_tasktimerSwitch)
        {
            return;
        }

        if (NewuerWelfareTaskRoot_obj.activeSelf)
        {
            NewuerWelfareTask_ani.Play(NEWUSERWELFARE_TASK_CLOSE_CLIP_NAME);
            m_taskwaitTime = NewuerWelfareTask_ani.GetClip(NEWUSERWELFARE_TASK_CLOSE_CLIP_NAME).length;
            m_tasktimer = 0f;
            m_tasktimerSwitch = true;
        }
        else
        {
            AndroidManager.GoToNewUserWelfarePage();
        }
    }

    private void OnClickTask()
    {
        AndroidManager.GoToTaskPage();
        EventDispatcher.Notify(GlobalEventsName.Events_OnGestureGuidanceCheck, (int)GestureGuidanceEnum.DailyMission);
    }

    /// <summary>
    /// Shows the welfare entrance with the target rounded down, e.g. 9.9 shows 9. With
    /// is_need_guide it hides both can-receive badges, marks the welfare guide as current and opens
    /// the guide from a reset tint. Otherwise it may open the task tips, then picks the old or new
    /// can-receive badge by is_new_ui, showing neither when no task can be taken.
    /// </summary>
    public void NewUserWelfare()
    {
        NewuserWelfareRoot.SetActive(true);
        NewuserWelfareNum_txt.text = Mathf.FloorToInt(User.Instance.NewUserWelfarData.new_user_welfare_target).ToString();
        if (User.Instance.NewUserWelfarData.is_need_guide)
        {
            if(NewuerWelfareCanReceiveRoot_obj.activeSelf)
            {
                NewuerWelfareCanReceiveRoot_obj.SetActive(false);
            }
            if(NewuerWelfareCanReceiveRoot_obj_new.activeSelf)
            {
                NewuerWelfareCanReceiveRoot_obj_new.SetActive(false);
            }
            User.Instance.GuideType = ENGuideType.enNewuerWelfare;
            NewuserWelfareGuideRoot_obj.SetActive(true);
            NewuserWelfareBG_obj.SetActive(true);
            NewuserWelfareBG_img.color = m_oriColor;
            NewuserWelfareSircle_img.color = m_oriColor;
            NewuserWelfareGuide_ani.Play(NEWUSERWELFARE_GUIDE_OPEN_CLIP_NAME);
        }
        else
        {
            if (User.Instance.NewUserWelfarData.is_start_take_task)
            {
                User.Instance.GuideType = ENGuideType.enNewuerWelfare;
                NewuerWelfareTaskRoot_obj.SetActive(true);
                int length = User.Instance.NewUserWelfarData.tip_msg.Length;
                // The tips width grows with the message length: 40 units per character for the
                // text and 90 more for the frame, so a 5-character message gives widths of 200 and
                // 290, both 104 high.
                NewuserWelfareTargetTipsTxt_rect.sizeDelta = new Vector2(40 * length, 104);
                NewuserWelfareTargetTips_txt.text = User.Instance.NewUserWelfarData.tip_msg;
                NewuserWelfareTargetTips_rect.sizeDelta = new Vector2(90 + NewuserWelfareTargetTipsTxt_rect.sizeDelta.x, 104);
                NewuserWelfareTargetTipsTxt_rect.localPosition = new Vector3(55, -5, 0);
                NewuerWelfareTask_ani.Play(NEWUSERWELFARE_TASK_OPEN_CLIP_NAME);
            }
            // 检查是否需要开启提示气泡
            if (User.Instance.NewUserWelfarData.could_take_tasks_count > 0)
            {
                if(User.Instance.NewUserWelfarData.is_new_ui)
                {
                    NewuerWelfareCanReceiveRoot_obj.SetActive(false);
                    NewuerWelfareCanReceiveRoot_obj_new.SetActive(true);
                    // The cash amount is placed inside a rich-text colour tag within the fixed
                    // wording, so only the number takes that colour.
                    NewuerWelfareCanReceiveRoot_txt_new.text = string.Format("可领<color=#008E4A>{0}</color>元", User.Instance.NewUserWelfarData.new_ui_cash_count);
                }
                else
                {
                    NewuerWelfareCanReceiveRoot_obj.SetActive(true);
                    NewuerWelfareCanReceiveRoot_obj_new.SetActive(false);
                }
            }
            else
            {
                NewuerWelfareCanReceiveRoot_obj.SetActive(false);
                NewuerWelfareCanReceiveRoot_obj_new.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides the welfare entrance and the guide background.
    /// </summary>
    public void RemoveNewUserWelfare()
    {
        NewuserWelfareRoot.SetActive(false);
        NewuserWelfareBG_obj.SetActive(false);
    }

    /// <summary>
    /// Takes the new highest level from the next-level data into both level labels, then repeats
    /// the withdraw guide if it is still pending.
    /// </summary>
    public void OnLoadNextLevel()
    {
        User.Instance.MaxLevel = User.Instance.LoadNextLevelData.highest_level;

        NewCurrentLevel_txt.text = User.Instance.MaxLevel.ToString();

        RankSystem_CurrentLevel_txt.text = User.Instance.MaxLevel.ToString();

        if (User.Instance.GuideType == ENGuideType.enGetMoney)
        {
            OnRedPacketGuide();
        }
    }

    public void OnRedPacketGuide()
    {
        // This guide can arrive before OnEnterGame, so the notch shift and the top background's
        // sizing are applied here as well.
        // The same flag keeps it from being applied twice.
        if (!m_isAlreadyAdapt)
        {
            TopGroup_rect.anchoredPosition = new Vector2(0, TOP_GROUP_ORI_Y_POS - User.Instance.TopOffset);
            MiddleGroup_rect.anchoredPosition = new Vector2(0, MIDDLE_GROUP_ORI_Y_POS - User.Instance.TopOffset);
            if (m_isFirstLaunch)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(TopGroup_rect);
                LayoutRebuilder.ForceRebuildLayoutImmediate(MiddleGroup_rect);
                m_isFirstLaunch = false;
            }
            TopBG_img.SetNativeSize();
            TopBG_rect.anchoredPosition = Vector2.zero;
            m_isAlreadyAdapt = true;
        }
        // The guide opens at the withdraw button's position in RootRect space, and the Android
        // side is told the guide was shown.
        UIManager.Instance.OpenUI<UICtrlGuide>(Utils.Get2DRectPos(RootRect, GetMoneyMono.GetMoneyBtn_rect), ENGuideType.enGetMoney, false);
        AndroidManager.ShowWithdrawGuideSuccess();
    }

    /// <summary>
    /// After the base close, the optimize root and double card root are shut down, and the gesture
    /// guidance UI is closed and released, so a later OnEnterGame opens a new one.
    /// </summary>
    public override void CloseUI()
    {
        base.CloseUI();
        if(GetmoneyOptimizeMono != null)
        {
            GetmoneyOptimizeMono.OnQuit();
        }

        if(DoubleCardMono != null)
        {
            DoubleCardMono.OnDeregisterEvents();
        }
        if(m_gestureGuidance != null)
        {
            m_gestureGuidance.CloseUI();
            m_gestureGuidance = null;
        }
    }



    /// <summary>
    /// Undoes AddEvents: removes the click and dispatcher listeners using the same method
    /// delegates, then shuts down each child root that is assigned.
    /// </summary>
    protected override void RemoveEvents()
    {
        Head.onClick.RemoveListener(OnClickHead);
        TreasureBox.onClick.RemoveListener(OnClickTreasureBox);
        RedPacket.onClick.RemoveListener(OnClickRedPacket);
        NewuserWelfare.onClick.RemoveListener(OnClickNewuserWelfare);
        Task.onClick.RemoveListener(OnClickTask);
        RedPackageRain_Click_btn.onClick.RemoveListener(OnClickRedPackageRain);
        Lottery_Click_btn.onClick.RemoveListener(OnClickLotteryBtn);

        ReceiveCoin_btn.onClick.RemoveListener(OnClickReceiveCoinBtn);
        LuckyBox_btn.onClick.RemoveListener(OnClickLuckyBox);
        BonusDogsEntrance_btn.onClick.RemoveListener(OnClickBonusDogsBtn);
        LuckyBag_btn.onClick.RemoveListener(OnClickLuckyBag);
        SoundSetting.onClick.RemoveListener(OnClickSoundSetting);
        SoundSetting_Screen.onClick.RemoveListener(OnClickSoundSettingScreen);

        RankSystem_RankPanel_Btn.onClick.RemoveListener(OnClickRankSystem);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnLimitTimeActivityEvent, OnReceiveLimitTimeActivity);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_EnterGame, OnEnterGame);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_ReLoadingGame, OnReLoadingGame);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_CloseGuide, CloseGuide);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_DestroyBlokcer, OnBlockerDestroy);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_ShowFloatTreasureBox, ShowFloatTreasureBox);
        EventDispatcher.RemoveListener<long>(GlobalEventsName.Events_Receive_RefreshCoinValue, RefreshCoinValue);
        EventDispatcher.RemoveListener<long>(GlobalEventsName.Events_OnRefreshIngotsValue, OnRefreshIngotsValue);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_CashRedPacket, CashRedPacket);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_NewUserWelfare, NewUserWelfare);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_RemoveNewUserWelfare, RemoveNewUserWelfare);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_GameStatus, OnGetGameStatus);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnLoadNextLevel, OnLoadNextLevel);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_HideRedPacketRain, HideRedPacketRain);
        EventDispatcher.RemoveListener<int>(GlobalEventsName.Events_Receive_OnRedPacketRain, OnRedPacketRain);
        EventDispatcher.RemoveListener<bool>(GlobalEventsName.Events_Receive_ShowLotteryState, ShowLotteryState);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnReceiveCoinBtnShow, OnReceiveCoinBtnShow);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnReceiveCoinBtnHide, OnReceiveCoinBtnHide);
        EventDispatcher.RemoveListener<float>(GlobalEventsName.Events_Receive_OnBonusDogsEntrance, OnShowBounsDogsBtn);
        EventDispatcher.RemoveListener<float>(GlobalEventsName.Events_Receive_OnBonusDogsCollectAni, OnShowBonusDogsCollectAni);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Recerve_OnHideBonusDogsEntrance, OnHideBonusDogsEntrance);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_GuideReceiveBtnClick, GuideReceiveMoneyBtnClick);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_GuideDailyMissionBtnClick, GuideDailyMissionBtnClick);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_ShowDailyTaskGuide, OnShowDailyTaskGuide);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnWeakGuideChecked, OnWeakGuideChecked);
        EventDispatcher.RemoveListener<int>(GlobalEventsName.Events_Receive_OnRefreshTaskCount, OnRefreshDailyMissionIconCorner);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnShowHandGuide, OnShowHandWeakGuide);
        EventDispatcher.RemoveListener<string, int>(GlobalEventsName.Events_Receive_OnAddBubbleEvent, OnAddBubbleEvent);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnLuckyBagEvent, OnReceiveLuckyBagEvent);
        EventDispatcher.RemoveListener<double>(GlobalEventsName.Events_Receive_RefreshRedPacketValue, RefreshRedPacketValue);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnGetSoundConfigEvent, OnGetSoundConfig);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnGetRankInfoEvent, OnReceiveRankSystemEvent);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnRefreshDailyChestEvent, OnRefreshDailyChestEvent);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnMultipleEnterEvent, OnReceiveMultipleEnterEvent);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnReceiveUpgradeRedPacket, OnReceiveUpgradeRedPackage);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnShowStorageCoinBubbleEvent, OnReceivePiggyDialogEvent);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnShowCollectStorageCoinAnimEventData, OnReceivePiggyFlyCoinEvent);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnGetMoneyBtnAniStop, OnCloseGetMoneyAni);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnBubbleGuideChangeSorting, OnBubbleGuide);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnBubbleGuideResetSorting, OnBubbleGuideDone);
        
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnShowGestureGuidanceEvent, OnShowGestureGuidanceEvent);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnHideGestureGuidanceEvent, OnHideGestureGuidanceEvent);
        
        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnQuickFlyEffectDone, AsyncCoinCount);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnSetIngotsValue, OnSetIngotsValue);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnPiggyGuideStart, OnPiggyGuideStart);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnPiggyGuideCheck, OnPiggyGuideCheck);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnGetMoneyGroupGuideStart, OnGetMoneyGroupGuideStart);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnGetMoneyGroupGuideCheck, OnGetMoneyGroupGuideCheck);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnShowStorageRewardGuide, OnShowStorageRewardGuide);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnShowIngotsWithdrawGuideEvent, OnShowIngotsWithdrawGuideEvent);
        EventDispatcher.RemoveListener<Vector3, string>(GlobalEventsName.Events_OnFragmentsGetTiledInfo, OnFragmentsGetTiledInfo);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_OnCardArrive, OnCardArrive);
        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnCoinCardCountChangeEvent, OnCoinCardCountChangeEvent);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnSetGameSoundEnableEvent, OnSetGameSoundEnableEvent);

        EventDispatcher.RemoveListener(GlobalEventsName.Events_Receive_OnShowGoldCardGuideEvent, OnShowGoldCardGuideEvent);

        if (GetmoneyOptimizeMono != null)
            GetmoneyOptimizeMono.OnQuit();

        if (LimitTimeActMono != null)
            LimitTimeActMono.OnDeregisterEvents();

        if (DoubleCardMono != null)
            DoubleCardMono.OnDeregisterEvents();

        if (RedPackageMono != null)
            RedPackageMono.Quit();
        if (PiggyRoot != null)
            PiggyRoot.OnQuit();
        if (QuickCoinMono != null)
            QuickCoinMono.Quit();

        if (GetMoneyMono != null)
            GetMoneyMono.OnQuit();

        if (GoldCardMono != null)
            GoldCardMono.OnQuit();

        if (UIBubbleFragmentMono != null)
            UIBubbleFragmentMono.Quit();

        if (SerialPiecesMono != null)
            SerialPiecesMono.Quit();

        if (HeadLevelMono != null)
            HeadLevelMono.OnQuit();

    }

    /// <summary>
    /// World position of the rect's pivot, as used for the fly-effect anchors sent to LevelManager.
    /// </summary>
    private Vector3 GetWorldPos(RectTransform rect)
    {
        return rect.position;
    }

    public void HideRedPacketRain()
    {
        RedPackageRain_Root_obj.SetActive(false);
    }
    /// <summary>
    /// A positive count shows the time text and starts the countdown in Tick; zero or less goes
    /// straight to the receive state, which also reports completion to Android.
    /// </summary>
    public void OnRedPacketRain(int totalSeconds)
    {
        RedPackageRain_Root_obj.SetActive(true);
        if (totalSeconds > 0)
        {
            RedPackageRain_TimeCount_obj.SetActive(true);
            RedPackageRain_ReceiveSignal_obj.SetActive(false);
            m_RedPacketTotalSeconds = totalSeconds;
            m_RedPacketRainTimecountSwitch = true;
        }
        else
            OnRedPackageTimeOver();
    }

    public void ShowLotteryState(bool state)
    {
        Lottery_Root_obj.SetActive(state);
    }

    public void OnClickRedPackageRain()
    {
        AndroidManager.RedPacketRainClick(!m_RedPacketRainTimecountSwitch);//倒计时=false发领取信号
    }

    public void OnClickLotteryBtn()
    {
        AndroidManager.LotteryClick();
        EventDispatcher.Notify(GlobalEventsName.Events_OnGestureGuidanceCheck, (int)GestureGuidanceEnum.Lottery);
    }

    /// <summary>
    /// Switches the button from countdown to receive state, stops the countdown and reports
    /// completion; OnClickRedPackageRain then sends true on the next tap.
    /// </summary>
    private void OnRedPackageTimeOver()
    {
        RedPackageRain_TimeCount_obj.SetActive(false);
        RedPackageRain_ReceiveSignal_obj.SetActive(true);
        m_RedPacketTotalSeconds = 0;
        m_RedPacketRainTimecountSwitch = false;
        AndroidManager.RedPacketRainComplete();
    }

    public void OnReceiveCoinBtnHide()
    {
        ReceiveCoin_Root_obj.SetActive(false);
    }

    public void OnReceiveCoinBtnShow()
    {
        ReceiveCoin_Root_obj.SetActive(true);
    }

    public void OnClickReceiveCoinBtn()
    {
        AndroidManager.AdTaskEnterClick();
    }

    public void OnClickLuckyBox()
    {
        AndroidManager.ClickDailyChestEntry();
        EventDispatcher.Notify(GlobalEventsName.Events_OnGestureGuidanceCheck, (int)GestureGuidanceEnum.Box);
    }

    public void OnClickBonusDogsBtn()
    {
        AndroidManager.GoToBonusDog();
    }

    /// <summary>
    /// value.ToString() uses the general float format of the current culture, so 2.5 may show as
    /// "2.5" or "2,5".
    /// </summary>
    public void OnShowBounsDogsBtn(float value)
    {
        BonusDogsEntrance_obj.SetActive(true);
        BonusDogsEntranceValue_txt.text = value.ToString();
    }

    public void OnHideBonusDogsEntrance()
    {
        BonusDogsEntrance_obj.SetActive(false);
    }

    /// <summary>
    /// Each call shows the popup, plays its open clip and restarts the close timer, so updates
    /// arriving within 3 seconds of each other keep it open. Example: progress 0.256 writes
    /// "25.60%" and sets the fill to 0.256.
    /// </summary>
    public void OnShowBonusDogsCollectAni(float progress)
    {
        if (!BonusDogsCollectAni_obj.activeSelf)
        {
            BonusDogsCollectAni_obj.SetActive(true);
        }
        BonusDogsCollectAni_ani.Play(BONUSDOGS_OPEN_CLIP_NAME);
        BonusDogsCollectAniProgress_txt.text = (progress * 100).ToString("0.00") + "%";
        BonusDogsCollectAniProgress_img.fillAmount = progress;
        m_bonusDogsWaitTimer = 0;
        m_bonusDogsSwitch = true;
    }

    /// <summary>
    /// While armed, plays the close clip when the timer reaches m_bonusDogsWaitTime or when Escape
    /// is pressed, whichever comes first. The popup object stays active after its close clip.
    /// </summary>
    private void ClosingBonusDogsCollectAni()
    {
        if(m_bonusDogsSwitch)
        {
            if (m_bonusDogsWaitTimer >= m_bonusDogsWaitTime)
            {
                BonusDogsCollectAni_ani.Play(BONUSDOGS_CLOSE_CLIP_NAME);
                m_bonusDogsWaitTimer = 0;
                m_bonusDogsSwitch = false;
            }
            m_bonusDogsWaitTimer += Time.deltaTime;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                BonusDogsCollectAni_ani.Play(BONUSDOGS_CLOSE_CLIP_NAME);
                m_bonusDogsWaitTimer = 0;
                m_bonusDogsSwitch = false;
            }
        }
    }

    /// <summary>
    /// Makes the level group visible and writes MaxLevel into both the classic and the rank-system
    /// level labels.
    /// </summary>
    private void RefreshInfoGroupDisplay()
    {
        NewLevelGroup_obj.SetActive(true);
        NewCurrentLevel_txt.text = User.Instance.MaxLevel.ToString();

        RankSystem_CurrentLevel_txt.text = User.Instance.MaxLevel.ToString();
    }

    /// <summary>
    /// Empties the bar without animation and returns each star to its normal look; zeroing
    /// m_previousScoreProgress also lifts the early return in RefreshNewScoreSlider.
    /// </summary>
    private void ResetProgressBar()
    {
        m_previousScoreProgress = 0;
        NewScoreSlider_progress.SliderShow(0);
        for (int i = 0; i < NewStarGoList.Count; i++)
        {
            StarGoData star = NewStarGoList[i];
            star.Anim.Stop();
            star.Anim.Rewind();
            star.NormalStar.SetActive(true);
            star.NormalStar.transform.localRotation = Quaternion.identity;
            star.NormalStar.transform.localScale = Vector3.one;
            star.HightLightStar.SetActive(false);
            star.HightLightStar.transform.localRotation = Quaternion.identity;
            star.HightLightStar.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Maps the score onto the bar in three stretches between star thresholds. Example with
    /// thresholds 100, 200, 300: score 50 at star level 0 gives 0.35 * 0.5 = 0.175; score 150 at
    /// level 1 gives 0.35 + 0.3 * 0.5 = 0.5; score 250 at level 2 gives 0.65 + 0.35 * 0.5 = 0.825.
    /// </summary>
    public void RefreshNewScoreSlider()
    {
        // Once the bar has been full, later refreshes do nothing until ResetProgressBar zeroes the
        // stored value.
        if (m_previousScoreProgress >= 1)
            return;


        //刚进刷新进度条首星不发光
        int starLevel = LevelManager.Instance.GetCurrentStarLevel();
        float progress = 0f;
        // The branches test the highest level first, so level 3 also takes the third-stretch
        // formula and is then capped at 1.
        if (starLevel >= 2)
        {
            progress = m_oneStarScoreScale + m_twoStarScoreScale + m_threeStarScoreScale * (((float)LevelManager.Instance.CurLevelCore - LevelManager.Instance.StarScoreList[1]) / ((float)LevelManager.Instance.StarScoreList[2] - LevelManager.Instance.StarScoreList[1]));
        }
        else if (starLevel >= 1)
        {
            progress = m_oneStarScoreScale + m_twoStarScoreScale * (((float)LevelManager.Instance.CurLevelCore - LevelManager.Instance.StarScoreList[0]) / ((float)LevelManager.Instance.StarScoreList[1] - LevelManager.Instance.StarScoreList[0]));
        }
        else if (starLevel >= 0)
        {
            progress = m_oneStarScoreScale * ((float)LevelManager.Instance.CurLevelCore / LevelManager.Instance.StarScoreList[0]);
        }

        // Capped at 1 for scores past the last threshold; the previous value is passed so
        // SliderShow can move from where the bar last was.
        progress = progress > 1 ? 1 : progress;
        NewScoreSlider_progress.SliderShow(progress, true, null, m_previousScoreProgress);
        m_previousScoreProgress = progress;
        
        // A star's animation plays only while its highlighted object is inactive, so a refresh
        // does not restart a star that is already shown lit.
        if (starLevel >= 1 && !NewStarGoList[0].HightLightStar.activeSelf)
        {
            NewStarGoList[0].Anim.Play();
        }
        if (starLevel >= 2 && !NewStarGoList[1].HightLightStar.activeSelf)
        {
            NewStarGoList[1].Anim.Play();
        }
        if (starLevel >= 3 && !NewStarGoList[2].HightLightStar.activeSelf)
        {
            NewStarGoList[2].Anim.Play();
        }
    }


    /// <summary>
    /// Clears the guide type before broadcasting CloseGuide, then acts as a tap on the task button,
    /// which also notifies gesture guidance.
    /// </summary>
    public void GuideDailyMissionBtnClick()
    {
        AndroidManager.ClickDailyTaskGuide();
        User.Instance.GuideType = ENGuideType.enNone;
        EventDispatcher.Notify(GlobalEventsName.Events_CloseGuide);
        OnClickTask();
    }

    /// <summary>
    /// Reports the guide tap, clears the guide type, broadcasts CloseGuide, then asks the Android
    /// side to open the coin value view.
    /// </summary>
    public void GuideReceiveMoneyBtnClick()
    {
        AndroidManager.ClickWithdrawGuide();

        User.Instance.GuideType = ENGuideType.enNone;
        EventDispatcher.Notify(GlobalEventsName.Events_CloseGuide);

        AndroidManager.ClickCoinValue(true);
    }

    /// <summary>
    /// Marks the daily mission guide as current and opens it at the task button's position in
    /// RootRect space.
    /// </summary>
    public void OnShowDailyTaskGuide()
    {
        AndroidManager.ShowDailyTaskGuideSuccess();
        User.Instance.GuideType = ENGuideType.enDailyMission;
        UIManager.Instance.OpenUI<UICtrlGuide>(Utils.Get2DRectPos(RootRect, Task_rect), ENGuideType.enDailyMission, false);
    }

    /// <summary>
    /// Last value drawn on the score bar, from 0 to 1; SliderShow animates from it and a value of 1
    /// stops further refreshes.
    /// </summary>
    private float m_previousScoreProgress = 0f;

    /// <summary>
    /// Positions and shows a weak guide. Types ordered below enWeak_Destory are ignored. Board and
    /// prop types use pos, the treasure box type sits at its box's origin, and the entrance types
    /// place the hand on their buttons. The withdraw, bubble and quick coin types open UICtrlGuide
    /// instead of the hand.
    /// </summary>
    public void OnShowWeakGuide(ENGuideType type, Vector2 pos = default)
    {
        if (type < ENGuideType.enWeak_Destory)
        {
            return;
        }

        // Any hand already showing is hidden first, so switching guides does not leave the old
        // hand visible during the delay.
        WeakHand_ani.Stop();
        WeakHand_img.color = m_emptyColor;
        WeakGuideRoot_obj.SetActive(false);
        User.Instance.GuideType = type;

        switch (type)
        {
            case ENGuideType.enWeak_Destory:
                WeakGuideRoot_rect.SetParent(RootRect);
                WeakGuideRoot_rect.localPosition = pos;
                break;
            case ENGuideType.enWeak_TreasureBox:
                WeakGuideRoot_rect.SetParent(TreasureBox_rect);
                WeakGuideRoot_rect.localPosition = Vector3.zero;
                break;
            case ENGuideType.enWeak_PropCoin:
                WeakGuideRoot_rect.SetParent(RootRect);
                WeakGuideRoot_rect.localPosition = pos;
                break;
            case ENGuideType.enWeak_PropRedPacket:
                WeakGuideRoot_rect.SetParent(RootRect);
                WeakGuideRoot_rect.localPosition = pos;
                break;
            case ENGuideType.enWeak_GetMoneyBox:
                // A hidden entrance cancels the guide: the type is cleared and the method returns
                // before the hand timer is armed and before success is reported.
                if (!ReceiveCoin_Root_obj.activeSelf)
                {
                    User.Instance.GuideType = ENGuideType.enNone;
                    return;
                }
                else
                {
                    WeakGuideRoot_rect.SetParent(RootRect);
                    WeakGuideRoot_rect.localPosition = Utils.Get2DRectPos(RootRect, ReceiveMoneyBoxBtn_rect);
                }
                break;
            case ENGuideType.enWeak_DailyBox:
                if (!LuckyBox_obj.activeSelf)
                {
                    User.Instance.GuideType = ENGuideType.enNone;
                    return;
                }
                else
                {
                    WeakGuideRoot_rect.SetParent(RootRect);
                    WeakGuideRoot_rect.localPosition = Utils.Get2DRectPos(RootRect, LuckyBoxBtn_rect);
                }
                break;
            case ENGuideType.enWeak_Lottery:
                if (!Lottery_Root_obj.activeSelf)
                {
                    User.Instance.GuideType = ENGuideType.enNone;
                    return;
                }
                else
                {
                    WeakGuideRoot_rect.SetParent(RootRect);
                    WeakGuideRoot_rect.localPosition = Utils.Get2DRectPos(RootRect, LotteryBtn_rect);
                }
                break;
            // These three types point with UICtrlGuide rather than the hand, so they skip the
            // delay below; bubble and quick coin open nothing when their target rect is missing.
            case ENGuideType.en_GetMoneyBtn:
                GetMoneyBtnGuide_ani.Play(GET_MONEY_BTN_REMIND_CLIP_NAME);
                UIManager.Instance.OpenUI<UICtrlGuide>(Utils.Get2DRectPos(RootRect, GetMoneyBtnGuideHolder_rect), ENGuideType.en_GetMoneyBtn, false);
                break;
            case ENGuideType.en_Bubble:
                RectTransform bubbleRect = BubbleRootMono.GetGuideBubbleTrans();
                //引导显示金币时再播放一次坐标显示逻辑,会闪烁
                if (bubbleRect != null)
                {
                    UIManager.Instance.OpenUI<UICtrlGuide>(Utils.Get2DRectPos(RootRect, bubbleRect), ENGuideType.en_Bubble, false);
                }
                break;
            case ENGuideType.en_QuickCoin:
                RectTransform quickCoinRect = QuickCoinMono.GetQuickCoinRect();
                if (quickCoinRect != null)
                {
                    UIManager.Instance.OpenUI<UICtrlGuide>(Utils.Get2DRectPos(RootRect, quickCoinRect), ENGuideType.en_QuickCoin, false);
                }
                break;
        }

        // Every other type shows the hand after the delay counted by DelayWeakHand.
        if (type != ENGuideType.en_GetMoneyBtn && type != ENGuideType.en_Bubble && type != ENGuideType.en_QuickCoin)
        {
            m_delayTimer_weakHand = 0;
            m_delaySwitch_weakHand = true;
        }

        // The enum offset from enWeak_Destory is sent, so enWeak_Destory itself reports 0 and
        // later types report their distance from it.
        AndroidManager.ShowHandGuideSuccess(type - ENGuideType.enWeak_Destory);
    }


    #region 虚弱引导
    /// <summary>
    /// Shows the hand once the delay has passed. With the 0.2 s wait and 60 fps frames of about
    /// 0.0167 s, that is roughly the thirteenth frame after arming.
    /// </summary>
    private void DelayWeakHand()
    {
        if(m_delaySwitch_weakHand)
        {
            if (m_delayTimer_weakHand >= m_delayWaitTime_weakHand)
            {
                WeakGuideRoot_obj.SetActive(true);
                WeakHand_img.color = m_fullColor;
                WeakHand_ani.Play("Anim_UI_HandGuide_Hand");
                m_delayTimer_weakHand = 0f;
                m_delaySwitch_weakHand = false;
            }
            m_delayTimer_weakHand += Time.deltaTime;
        }
    }

    /// <summary>
    /// Hides the hand and tells the Android side; GuideType is left as it was.
    /// </summary>
    public void OnWeakGuideChecked()
    {
        AndroidManager.HideHandGuide();
        WeakHand_ani.Stop();
        WeakHand_img.color = m_emptyColor;
        WeakGuideRoot_obj.SetActive(false);
    }

    /// <summary>
    /// A positive count shows the badge with that number, e.g. 3 shows "3"; zero or a negative
    /// count hides it.
    /// </summary>
    public void OnRefreshDailyMissionIconCorner(int count)
    {
        if(count <= 0)
        {
            DailyMissionCorner_obj.SetActive(false);
        }
        else
        {
            DailyMissionCorner_obj.SetActive(true);
            DailyMissionCorner_txt.text = count.ToString();     
        }
    }

    public void OnShowHandWeakGuide()
    {
        // This relies on every weak type comparing at or above enWeak_Destory, as the threshold
        // in OnShowWeakGuide also does.
        if (User.Instance.GuideType < ENGuideType.enWeak_Destory)
        {
            return;
        }
        // Only the board and prop types need a position here; the entrance types reach
        // OnShowWeakGuide with zero and place themselves, and the treasure box type sits at its
        // box's origin.
        Vector2 pos = Vector2.zero;
        ENGuideType guideType = User.Instance.GuideType;
        switch (guideType)
        {
            case ENGuideType.enWeak_Destory:
                int index = LevelManager.Instance.Map.CheckEnd();

                //因auto销毁阻塞块时优先播放动画导致动画中断引起上面的index对应block为空GameEnd_Normal(auto销毁)时的下一关时会报错
                if(index == -1)
                {
                    User.Instance.GuideType = ENGuideType.enNone;
                    return;
                }

                // The tile's position is converted into RootRect space so the hand lands over it.
                pos = Utils.Get2DRectPos(RootRect, LevelManager.Instance.Map.GetTiled(index).Position);
                break;
            case ENGuideType.enWeak_PropCoin:
                // If the coin or red packet blocker no longer exists, the guide is cancelled
                // instead of pointing at nothing.
                if (LevelManager.Instance.CoinBlocker == null)
                {
                    User.Instance.GuideType = ENGuideType.enNone;
                    return;
                }
                else
                {
                    pos = Utils.Get2DRectPos(RootRect, LevelManager.Instance.CoinBlocker.Position);
                }
                break;
            case ENGuideType.enWeak_PropRedPacket:
                if (LevelManager.Instance.RedPacketBlocker == null)
                {
                    User.Instance.GuideType = ENGuideType.enNone;
                    return;
                }
                else
                {
                    pos = Utils.Get2DRectPos(RootRect, LevelManager.Instance.RedPacketBlocker.Position);
                }
                break;
        }

        OnShowWeakGuide(User.Instance.GuideType, pos);
    }
    #endregion

    #region 气泡
    public void OnAddBubbleEvent(string txt, int value)
    {
        BubbleRootMono.AddBubbles(txt, value);
    }

    /// <summary>
    /// Raises the bubbles' sorting while the bubble guide runs; OnBubbleGuideDone puts all of them
    /// back.
    /// </summary>
    public void OnBubbleGuide()
    {
        if(BubbleRootMono != null)
        {
            BubbleRootMono.ChangeSorting();
        }
    }

    public void OnBubbleGuideDone()
    {
        if (BubbleRootMono != null)
        {
            BubbleRootMono.ResetAllSorting();
        }
    }
    #endregion

    #region 幸运包

    /// <summary>
    /// Shows the lucky bag entry when isShow is set. With progress it writes the level count and
    /// fills the slider by the ratio, e.g. level 3 of 5 writes 第3/5关 and fills 0.6; without
    /// progress it shows the fixed text and hides the slider.
    /// </summary>
    public void OnReceiveLuckyBagEvent()
    {
        LuckyBagData lbData = User.Instance.LuckyBagData;
        if (lbData.isShow)
        {
            LuckyBag_obj.SetActive(true);
            if(lbData.isShowProgress)
            {
                LuckyBag_txt.text = string.Format("第{0}/{1}关", lbData.currentLevel, lbData.targetLevel);
                LuckyBagSlider_img.gameObject.SetActive(true);
                LuckyBagSlider_img.fillAmount = (float)lbData.currentLevel / lbData.targetLevel;
            }
            else
            {
                LuckyBag_txt.text = "明日继续";
                LuckyBagSlider_img.gameObject.SetActive(false);
            }
        }
        else
        {
            LuckyBag_obj.SetActive(false);
        }
    }

    public void OnClickLuckyBag()
    {
        AndroidManager.UpgradeLuckyBagClick();
    }
    #endregion

    #region 全屏开关
    /// <summary>
    /// Toggles the sound panel and reports its new state; the full-screen button follows the panel,
    /// so a tap anywhere outside it closes the panel through OnClickSoundSettingScreen.
    /// </summary>
    private void OnClickSoundSetting()
    {
        SoundGroup.SetActive(!SoundGroup.activeSelf);
        AndroidManager.OnSoundConfigClick(0, SoundGroup.activeSelf);

        SoundSetting_Screen.gameObject.SetActive(SoundGroup.activeSelf);
    }

    public void OnClickSoundSettingScreen()
    {
        SoundSetting_Screen.gameObject.SetActive(false);
        SoundGroup.SetActive(false);
        AndroidManager.OnSoundConfigClick(0, false);
    }

    /// <summary>
    /// Takes a switch from the pool, parents it under the sound panel keeping its local layout, and
    /// initialises it with the setting type and its current status.
    /// </summary>
    private void SetSoundGroup(ENSoundType type, bool status)
    {
        GameObject go = ResourcePool.Instance.Pop(GlobalResPath.UICtrlSoundSwitchPath);
        go.SetActive(true);
        go.transform.SetParent(SoundGroup.transform, false);
        UICtrlSoundSwitch sound = go.GetComponent<UICtrlSoundSwitch>();
        sound.OnInitSoundData(type, status);
    }
    /// <summary>
    /// Set once the sound switches have been built, so later sound config events only show or hide
    /// the button and do not add duplicate switches.
    /// </summary>
    private bool m_HasGroup = false;
    public void OnClickRankSystem()
    {
        AndroidManager.ClickRankSystem();
    }
    /// <summary>
    /// The switches are built on the first enabled config only; the prompt switch is added then
    /// only if prompt_sound_ui_switch is set, and later configs do not change their statuses.
    /// </summary>
    public void OnGetSoundConfig()
    {
        if (User.Instance.GetSoundConfigData.sound_config_ui_switch)
        {
            SoundSetting.gameObject.SetActive(true);
            if (m_HasGroup == false)
            {
                m_HasGroup = true;
                SetSoundGroup(ENSoundType.enBackGround, User.Instance.GetSoundConfigData.background_sound_status);
                SetSoundGroup(ENSoundType.enGameSound, User.Instance.GetSoundConfigData.game_sound_status);
                SetSoundGroup(ENSoundType.enShock, User.Instance.GetSoundConfigData.shock_status);

                if (User.Instance.GetSoundConfigData.prompt_sound_ui_switch)
                {
                    SetSoundGroup(ENSoundType.enPromptSound, User.Instance.GetSoundConfigData.prompt_sound_status);
                }
            }
        }
        else
        {
            SoundSetting.gameObject.SetActive(false);
            SoundGroup.SetActive(false);
        }

    }
    #endregion

    /// <summary>
    /// Passes the multiple-enter data from User.Instance to the double card root so it can refresh
    /// its timing.
    /// </summary>
    public void OnReceiveMultipleEnterEvent()
    {
        DoubleCardMono.OnRefreshTime(User.Instance.GetMultipleEnterData);
    }

    /// <summary>
    /// Swaps between the classic level group and the rank-system group. With ranks, the head area's
    /// right edge is reset, the rank name and sprites are set, and the progress bar is shown or
    /// hidden with the symbol moved to match; without ranks, the head area is inset on both
    /// corners.
    /// </summary>
    public void OnReceiveRankSystemEvent()
    {
        RankSystemData rankData = User.Instance.RankSystemData;
        if (rankData.have_rank_system)
        {
            if (OldLevelInfoGroup_obj.activeSelf)
            {
                OldLevelInfoGroup_obj.SetActive(false);
            }

            if (!RankSystem_LevelInfoGroup_obj.activeSelf)
            {
                RankSystem_LevelInfoGroup_obj.SetActive(true);
            }

            if (!RankSystem_HeadRank_obj.activeSelf)
            {
                RankSystem_HeadRank_obj.SetActive(true);
            }

            // Only offsetMax is reset here; offsetMin keeps whatever value it had, including one
            // set by the no-rank branch.
            HeadResposeArea_rect.offsetMax = Vector2.zero;

            RankSystem_HeadRank_txt.text = rankData.rank_name;

            // color_id is clamped to 0..5, e.g. 9 becomes 5 and -2 becomes 0; the sprites change
            // only if the list holds an entry at that index.
            int index = Mathf.Clamp(rankData.color_id, 0, 5);
            if (index < RankSystem_Sprites.Count && index >= 0)
            {
                RankSystem_HeadRank_img.sprite = RankSystem_Sprites[index].HeadSprite;
                RankSystem_RankSymbol_img.sprite = RankSystem_Sprites[index].SymbolSprite;
            }

            if(rankData.progress_bar_visitable)
            {
                RankSystem_HeadRank_SliderGroup_obj.SetActive(true);
                RankSystem_RankSymbol_img.rectTransform.anchoredPosition = Symbol_Normal_V2;
            }
            else
            {
                RankSystem_HeadRank_SliderGroup_obj.SetActive(false);
                RankSystem_RankSymbol_img.rectTransform.anchoredPosition = Vector2.zero;
            }

            if (RankSystem_HeadRank_SliderGroup_obj.activeSelf)
            {
                RankSystem_RankSymbol_progress_txt.text = string.Format("{0}/{1}", rankData.current_star_count, rankData.target_star_count);
                // e.g. 2 of 5 stars writes "2/5" and shows 0.4 on the sliced bar.
                RankSystem_RankSymbol_sliceProgress.ShowProgress((float)rankData.current_star_count/rankData.target_star_count);
            }
        }
        else
        {
            if(!OldLevelInfoGroup_obj.activeSelf)
            {
                OldLevelInfoGroup_obj.SetActive(true);
            }

            if(RankSystem_LevelInfoGroup_obj.activeSelf)
            {
                RankSystem_LevelInfoGroup_obj.SetActive(false);
            }

            if(RankSystem_HeadRank_obj.activeSelf)
            {
                RankSystem_HeadRank_obj.SetActive(false);
            }

            HeadResposeArea_rect.offsetMax = new Vector2(-120, 0);
            HeadResposeArea_rect.offsetMin = new Vector2(10, 5);
        }
    }

    /// <summary>
    /// Shows the daily chest entry when enabled, with a corner badge for a positive remaining count
    /// and no badge for zero or less.
    /// </summary>
    public void OnRefreshDailyChestEvent()
    {
        RefreshDailyChestData rdcData = User.Instance.RefreshDailyChestData;
        if(rdcData.enable)
        {
            LuckyBox_obj.SetActive(true);
            if(rdcData.lastCount <= 0)
            {
                LuckyBoxCorner_obj.SetActive(false);
            }
            else
            {
                LuckyBoxCorner_obj.SetActive(true);
                LuckyBoxCorner_txt.text = rdcData.lastCount.ToString();
            }
        }
        else
        {
            LuckyBox_obj.SetActive(false);
        }
    }

    public void OnReceiveLimitTimeActivity()
    {
        if(LimitTimeActMono != null)
        {
            LimitTimeActMono.OnRefreshIcon();
        }
    }

    public void OnReceiveUpgradeRedPackage()
    {
        if(RedPackageMono != null)
        {
            RedPackageMono.OnReceiveEvents();
        }
    }

    /// <summary>
    /// Acts only while the remind clip is playing: it is rewound to time 0, sampled so that first
    /// frame is applied, then stopped, and the light image is made fully transparent.
    /// </summary>
    public void OnCloseGetMoneyAni()
    {
        if(GetMoneyBtnGuide_ani.isPlaying)
        {
            GetMoneyBtnGuide_ani[GET_MONEY_BTN_REMIND_CLIP_NAME].time = 0;
            GetMoneyBtnGuide_ani.Sample();
            GetMoneyBtnGuide_ani.Stop();

            Color color = GetMoneyBtnGuideLight_img.color;
            GetMoneyBtnGuideLight_img.color = new Color(color.r, color.g, color.b, 0);
        }
    }


    public void OnReceivePiggyDialogEvent()
    {
        if(PiggyRoot != null)
        {
            PiggyRoot.OnReceiveDialogEvent();
        }
    }

    public void OnReceivePiggyFlyCoinEvent()
    {
        if(PiggyRoot != null)
        {
            PiggyRoot.OnReceiveFlyCoinEvent();
        }
    }

    #region 触发式新手引导
    /// <summary>
    /// Points the gesture hand at the target named by the event type; unknown types return. Each
    /// target is converted to RootRect space, except the floating box, whose rect is passed as is.
    /// </summary>
    public void OnShowGestureGuidanceEvent()
    {
        if (m_gestureGuidance == null)
        {
            return;
        }
        ShowGestureGuidanceEventData data = User.Instance.ShowGestureGuidanceEventData;
        switch((GestureGuidanceEnum)data.type)
        {
            default:
                return;
            case GestureGuidanceEnum.Bubble:
                if(BubbleRootMono != null)
                {
                    RectTransform bubbleRect = BubbleRootMono.GetGuideBubbleTrans();
                    if (bubbleRect != null)
                    {
                        Vector3 bubblePos = Utils.Get2DRectPos(RootRect, bubbleRect);
                        if (m_gestureGuidance != null)
                        {
                            m_gestureGuidance.ShowHand(bubblePos, data);
                        }
                    }
                }
                break;
            case GestureGuidanceEnum.Box:
                if (LuckyBoxBtn_rect != null)
                {
                    Vector3 boxPos = Utils.Get2DRectPos(RootRect, LuckyBoxBtn_rect);
                    if (m_gestureGuidance != null)
                    {
                        m_gestureGuidance.ShowHand(boxPos, data);
                    }
                }
                break;
            case GestureGuidanceEnum.FloatBox:
                if (TreasureBox_rect != null)
                {
                    if (m_gestureGuidance != null)
                    {
                        m_gestureGuidance.ShowHand(TreasureBox_rect, data);
                    }
                }
                break;
            case GestureGuidanceEnum.Lottery:
                if (LotteryBtn_rect != null)
                {
                    Vector3 lotteryPos = Utils.Get2DRectPos(RootRect, LotteryBtn_rect);
                    if (m_gestureGuidance != null)
                    {
                        m_gestureGuidance.ShowHand(lotteryPos, data);
                    }
                }
                break;
            case GestureGuidanceEnum.Piggy:
                if (PiggyRoot != null)
                {
                    Vector3 piggyPos = Utils.Get2DRectPos(RootRect, PiggyRoot.PiggyRoot_rect);
                    if (m_gestureGuidance != null)
                    {
                        m_gestureGuidance.ShowHand(piggyPos, data);
                    }
                }
                break;
            case GestureGuidanceEnum.DailyMission:
                if (Task_rect != null)
                {
                    Vector3 taskPos = Utils.Get2DRectPos(RootRect, Task_rect);
                    if (m_gestureGuidance != null)
                    {
                        m_gestureGuidance.ShowHand(taskPos, data);
                    }
                }
                break;
            case GestureGuidanceEnum.GetMoney:
                if (GetMoneyBtnGuideHolder_rect != null)
                {
                    Vector3 getMoneyPos = Utils.Get2DRectPos(RootRect, GetMoneyBtnGuideHolder_rect);
                    if (m_gestureGuidance != null)
                    {
                        m_gestureGuidance.ShowHand(getMoneyPos, data);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Hides the gesture hand for the type given in the event data.
    /// </summary>
    public void OnHideGestureGuidanceEvent()
    {
        if (m_gestureGuidance == null)
        {
            return;
        }
        HideGestureGuidanceEventData data = User.Instance.OnHideGestureGuidanceEventData;
        if (m_gestureGuidance != null)
        {
            m_gestureGuidance.HideHand(data.type);
        }
    }
    #endregion

    #region 快速获得
    /// <summary>
    /// Adds a quick-coin reward to the coin number currently shown. Example: label "120" and reward
    /// 30 give 150. If the label text does not parse as an int, the reward alone is shown.
    /// </summary>
    public void AsyncCoinCount()
    {
        int rewardValue = User.Instance.ShowQuickCoinRewardAnimEventData.reward_value;

        if(GetMoneyMono != null)
        {
            int totalValue;
            int oriValue;
            if (int.TryParse(GetMoneyMono.CoinCount_txt.text, out oriValue))
            {
                totalValue = oriValue + rewardValue;
            }
            else
            {
                totalValue = rewardValue;
            }
            GetMoneyMono.SetCurrencyCount(totalValue, CurrencyType.Coin);
        }
    }

    /// <summary>
    /// Shows the new ingot count, then moves the withdraw root from None to Wait; any other state
    /// is left alone.
    /// </summary>
    public void OnSetIngotsValue()
    {
        if(GetMoneyMono != null)
        {
            GetMoneyMono.SetCurrencyCount(User.Instance.SetIngotsValueEventData.ingots_value, CurrencyType.Ignots);
            if(GetMoneyMono.isState(GetMoneyRoot.ModeState.None))
            {
                GetMoneyMono.ChangeState(GetMoneyRoot.ModeState.Wait);
            }
        }
    }

    /// <summary>
    /// Lifts the storage root to the UI sorting layer at order 998 while its guide runs;
    /// OnPiggyGuideCheck returns it to Default at order 1, so the two are used as a pair.
    /// </summary>
    public void OnPiggyGuideStart()
    {
        if(PiggyRoot != null)
        {
            PiggyRoot.RootCanvas.sortingLayerName = "UI";
            PiggyRoot.RootCanvas.sortingOrder = 998;
        }
    }

    public void OnPiggyGuideCheck()
    {
        if(PiggyRoot != null)
        {
            PiggyRoot.RootCanvas.sortingLayerName = "Default";
            PiggyRoot.RootCanvas.sortingOrder = 1;
        }
    }

    public void OnGetMoneyGroupGuideStart()
    {
        if(GetMoneyMono != null)
        {
            GetMoneyMono.RootCanvas.sortingLayerName = "UI";
            GetMoneyMono.RootCanvas.sortingOrder = 998;
        }
    }

    public void OnGetMoneyGroupGuideCheck()
    {
        if(GetMoneyMono != null)
        {
            GetMoneyMono.RootCanvas.sortingLayerName = "Default";
            GetMoneyMono.RootCanvas.sortingOrder = 1;
        }
    }

    /// <summary>
    /// Opens the storage guide only when no guide is set or a weak guide is set, so a weak guide
    /// gives way while other guides block it; the last argument tells the guide whether the storage
    /// holds coins.
    /// </summary>
    public void OnShowStorageRewardGuide()
    {
        if(User.Instance.GuideType == ENGuideType.enNone || User.Instance.GuideType >= ENGuideType.enWeak_Destory)
        {
            User.Instance.GuideType = ENGuideType.enPiggy;
            UIManager.Instance.OpenUI<UICtrlGuide>(Utils.Get2DRectPos(RootRect, PiggyRoot.PiggyRoot_rect), ENGuideType.enPiggy, 
                PiggyRoot.GetCurentType == PiggyRoot.PiggyCurrentyType.Coin);
        }
    }

    /// <summary>
    /// Same gate as the storage guide; the ingots withdraw guide opens at the withdraw button.
    /// </summary>
    public void OnShowIngotsWithdrawGuideEvent()
    {
        if (User.Instance.GuideType == ENGuideType.enNone || User.Instance.GuideType >= ENGuideType.enWeak_Destory)
        {
            User.Instance.GuideType = ENGuideType.enGetMoneyIngots;
            UIManager.Instance.OpenUI<UICtrlGuide>(Utils.Get2DRectPos(RootRect, GetMoneyMono.GetMoneyBtn_rect), ENGuideType.enGetMoneyIngots, false);
        }
    }

    #endregion

    #region 强弹卡片
    /// <summary>
    /// Plays the collect clip on the card group when a flying card reaches it.
    /// </summary>
    public void OnCardArrive()
    {
        CardGroup_ani?.Play(CARD_GROUP_ANIM_NAME);
    }

    /// <summary>
    /// Does nothing until OnInitCoinCard has enabled coin cards. The count shown comes from the
    /// Android side at event time: a zero or negative event count writes it at once, otherwise it
    /// is written after the fly animation ends.
    /// </summary>
    public void OnCoinCardCountChangeEvent()
    {
        if(!m_coinCardSwitch)
        {
            return;
        }
        CoinCardCountChangeEventData data = User.Instance.CoinCardCountChangeEventData;
        int eventCount = data.coin_card_count;
        // Read before the animation starts, so the callback writes the count as it was when the
        // event arrived.
        int currentCount = AndroidManager.GetCurrentCoinCardCount();
        if (eventCount <= 0)
        {
            CardCount_txt.text = "×" + currentCount;
        }
        else
        {
            FlyCardMono?.PlayCardAnim(data, () => 
            {
                CardCount_txt.text = "×" + currentCount;
            }, Utils.Get2DRectPos(RootRect, CardEndPos_rect));
        }
    }

    /// <summary>
    /// Enables or hides the coin card entry from the Android side and, when enabled, writes the
    /// current count such as "×3".
    /// </summary>
    public void OnInitCoinCard()
    {
        m_coinCardSwitch = AndroidManager.IsCoinCardEnable();
        CardMonoRoot_obj.SetActive(m_coinCardSwitch);
        if (m_coinCardSwitch)
        {
            CardCount_txt.text = "×" + AndroidManager.GetCurrentCoinCardCount();
        }
    }
    #endregion

    #region 气泡Fragment逻辑


    /// <summary>
    /// Plays the fragment collect effect from a tile to the fragment icon: parses the sender data,
    /// takes an effect root from the pool, and converts both the tile's world position and the
    /// icon's position into RootRect space.
    /// </summary>
    public void OnFragmentsGetTiledInfo(Vector3 pos, string json)
    {
        BubbleFragmentSenderData bfsData = JsonConvertHelper.Convert<BubbleFragmentSenderData>(json);
        GameObject go = ResourcePool.Instance.Pop(GlobalResPath.BubbleFragmentsRoot);
        go.SetActive(true);
        BubbleFragmentsRoot bfRoot = go.GetComponent<BubbleFragmentsRoot>();
        bfRoot.SetParent(RootRect);//修改parent都需要修改anchor
        Vector3 resPos = Utils.Get2DRectPos(RootRect, pos);
        Vector3 destPos = Utils.Get2DRectPos(RootRect, UIBubbleFragmentMono.GetRect().position);
        // When the effect ends, the root goes back to the pool and the chip count and could_get
        // flag are broadcast.
        bfRoot.CreatFragments(resPos, destPos, delegate
        {
            ResourcePool.Instance.Push(GlobalResPath.BubbleFragmentsRoot, go);
            EventDispatcher.Notify(GlobalEventsName.Events_OnFragmentsCollectAniDone, bfsData.chip_count, bfsData.could_get);
        }, bfsData);
    }

    #endregion

    #region 捷变广告
    /// <summary>
    /// Full or zero game volume, following the enable flag; nothing happens if no AudioManager
    /// instance exists.
    /// </summary>
    public void OnSetGameSoundEnableEvent()
    {
        bool enable = User.Instance.SetGameSoundEnableEventData.enable;
        AudioManager.Instance?.SetSoundVolume(enable ? 1 : 0);
    }
    #endregion

    #region 金卡引导
    /// <summary>
    /// Opens the gold card guide only when no other guide is set. Without a gold card root or rect,
    /// the guide opens at the origin.
    /// </summary>
    public void OnShowGoldCardGuideEvent()
    {
        if(User.Instance.GuideType == ENGuideType.enNone)
        {
            User.Instance.GuideType = ENGuideType.en_GoldCard;
            // A null GoldCardMono short-circuits to a null rect, so GetRect is never called on a
            // missing root.
            RectTransform destRect = (GoldCardMono == null) ? null : GoldCardMono.GetRect();
            UIManager.Instance.OpenUI<UICtrlGuide>
                (destRect == null ? Vector3.zero : Utils.Get2DRectPos(RootRect, destRect), User.Instance.GuideType, false);
        }
    }
    #endregion
}
