using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using E = GlobalEventsName;

/// <summary>One test for each job of the game screen, started as the program starts it.</summary>
public class JobTests : ScreenTest
{
    [Fact]
    public void OpenRegistersEventsAndTapsAndKeepsRootHidden()
    {
        // Game is the instance UIManager already holds, so opening again returns that same object
        // and runs ShowUI on it rather than creating a second one.
        Assert.Same(Game, UIManager.Instance.OpenUI<UICtrlGame>());
        // Opening leaves the root hidden. The later Events_EnterGame is what shows it.
        Assert.False(Game.Root.activeSelf);
        Game.Head.onClick.Invoke();
        // This event carries arguments: a fragment count of 4, which the counter shows as "4", and
        // a could-get flag.
        EventDispatcher.Notify(E.Events_OnFragmentsCollectAniDone, 4, true);
        Notify(E.Events_EnterGame);
        Assert.True(Game.Root.activeSelf);
        Assert.Contains("GoToProfilePage()", Native);
        Assert.Equal("4", Game.UIBubbleFragmentMono.FragmentCount_txt.text);
    }

    [Fact]
    public void EnterGameShowsLevelMovesGroupsAndTellsNative()
    {
        AppFacade.Instance.FlavorId = "shell";
        User.Instance.TopOffset = 30;
        User.Instance.MaxLevel = 7;
        LevelManager.Instance.CurLevelCore = 20;
        // With the stub screen of 1080×1920, GetAndroidScreenPos maps (100, 200) to (540 + 100,
        // 960 − 200) = (640, 760), the position sent to native below.
        Game.CoinIconRect.localPosition = Pos(100, 200);
        // In the same way, (−50, 100) becomes (540 − 50, 960 − 100) = (490, 860) for
        // SetStorageIconPosition.
        Game.PiggyRoot.PiggyRoot_rect.localPosition = Pos(-50, 100);
        // CallStatic<T> in the stub returns these answers, so the card entry is shown with a count
        // of 4, written "×4".
        AndroidJavaClass.Answers["IsCoinCardEnable"] = true;
        AndroidJavaClass.Answers["GetCurrentCoinCardCount"] = 4;
        Notify(E.Events_EnterGame);
        // The game is entered twice with different offsets, and the group positions are checked
        // only after the second entry, with TopOffset 50.
        User.Instance.TopOffset = 50;
        Notify(E.Events_EnterGame);

        Assert.Equal(new Vector2(0, -94), Game.TopGroup_rect.anchoredPosition);
        Assert.Equal(new Vector2(0, -405), Game.MiddleGroup_rect.anchoredPosition);
        Assert.Contains("SetCoinIconPosition(640, 760)", Native);
        Assert.Contains("SetStorageIconPosition(490, 860)", Native);
        Assert.Equal("7", Game.NewCurrentLevel_txt.text);
        Assert.Equal("20", Game.RankSystem_CurrentScore_txt.text);
        Assert.Equal(FontStyle.Bold, Game.Level_txt.fontStyle);
        Assert.Equal(Color.white, Game.Score_txt.color);
        // Entering leaves the score bar empty and the first star unlit even though the score is
        // 20. The bar is filled on Events_DestroyBlokcer, as a later test shows.
        Assert.Equal(0f, Game.NewScoreSlider_progress.Fill_img.fillAmount);
        Assert.False(Game.NewStarGoList[0].HightLightStar.activeSelf);
        Assert.Equal(Pos(100, 200), LevelManager.Instance.CoinIconPos);
        // Entering the game also opens the gesture guidance screen.
        Assert.NotNull(Object.FindObjectOfType<UICtrlGestureGuidance>());
        Assert.True(Game.CardMonoRoot_obj.activeSelf);
        Assert.Equal("×4", Game.CardCount_txt.text);
    }

    [Fact]
    public void GameStatusDownloadsHeadAndShowsLevelAndCoins()
    {
        using (HeadServer server = new HeadServer())
        {
            User.Instance.GameStatusData = new GameStatusData { head_image_url = server.Url, highest_level = 12, coin_value = 3450 };
            Notify(E.Events_Receive_GameStatus);
            // The head image downloads on a background task, so frames run until the coroutine has
            // set the texture.
            FramesUntil(() => Game.HeadImg.texture != null);
            Notify(E.Events_Receive_GameStatus);
            // A second status with the same URL does not download again.
            Assert.Equal(1, server.Requests);
            // After Events_ReLoadingGame, the next status downloads the head again, making the
            // second request.
            Notify(E.Events_ReLoadingGame);
            Notify(E.Events_Receive_GameStatus);
            FramesUntil(() => server.Requests == 2);

            // The stub texture keeps the downloaded bytes as they are, so they equal what the
            // server sent.
            Assert.Equal(server.Image, ((Texture2D)Game.HeadImg.texture).GetRawTextureData());
            Assert.Equal(12, User.Instance.MaxLevel);
            Assert.Equal("12", Game.RankSystem_CurrentLevel_txt.text);
            Assert.Equal("3450", Game.GetMoneyMono.CoinCount_txt.text);
            Assert.Equal(2, server.Requests);
        }
    }

    [Fact]
    public void ScoreChangeFillsTheBarAndPlaysReachedStars()
    {
        Notify(E.Events_EnterGame);
        LevelManager.Instance.CurLevelCore = 150;
        Notify(E.Events_DestroyBlokcer);
        // The frames let the bar move to the new score. At 150 it sits at half full, the first
        // star is reached and plays its clip, and the second star does not.
        Frames(10);
        Assert.Equal("150", Game.NewCurrentScore_txt.text);
        Assert.Equal(0.5f, Game.NewScoreSlider_progress.Fill_img.fillAmount, 4);
        Assert.True(Game.NewStarGoList[0].Anim.isPlaying);
        Assert.False(Game.NewStarGoList[1].Anim.isPlaying);
    }

    [Fact]
    public void NextLevelShowsLevelAndOpensPendingWithdrawGuide()
    {
        User.Instance.GuideType = ENGuideType.enGetMoney;
        User.Instance.LoadNextLevelData = new LoadNextLevelData { highest_level = 13 };
        Notify(E.Events_Receive_OnLoadNextLevel);
        Assert.Equal("13", Game.NewCurrentLevel_txt.text);
        Assert.Equal("13", Game.RankSystem_CurrentLevel_txt.text);
        // With a withdraw guide pending, the next level sends only ShowWithdrawGuideSuccess to
        // native.
        Assert.Equal(new[] { "ShowWithdrawGuideSuccess()" }, Native);
    }

    [Fact]
    public void CurrencyEventsSetCoinAndIngotCounts()
    {
        // The values are sent as long (500L, 20L).
        EventDispatcher.Notify(E.Events_Receive_RefreshCoinValue, 500L);
        EventDispatcher.Notify(E.Events_OnRefreshIngotsValue, 20L);
        Assert.Equal("20", Game.GetMoneyMono.IgnotsCount_txt.text);
        User.Instance.SetIngotsValueEventData = new SetIngotsValueEventData { ingots_value = 30 };
        Notify(E.Events_Receive_OnSetIngotsValue);
        User.Instance.ShowQuickCoinRewardAnimEventData = new ShowQuickCoinRewardAnimEventData { reward_value = 25 };
        // The quick reward adds to the coin count: 500 + 25 = 525. It also leaves the get-money
        // panel in its Wait state.
        Notify(E.Events_OnQuickFlyEffectDone);

        Assert.Equal("30", Game.GetMoneyMono.IgnotsCount_txt.text);
        Assert.True(Game.GetMoneyMono.isState(GetMoneyRoot.ModeState.Wait));
        Assert.Equal("525", Game.GetMoneyMono.CoinCount_txt.text);
    }

    [Fact]
    public void TapsGoToNativeAndCheckTheirGestureGuides()
    {
        List<int> checks = new List<int>();
        EventDispatcher.AddListener<int>(E.Events_OnGestureGuidanceCheck, checks.Add);
        foreach (UnityEngine.UI.Button button in new[] { Game.Head, Game.RedPacket, Game.Task, Game.RankSystem_RankPanel_Btn, Game.LuckyBag_btn,
            Game.BonusDogsEntrance_btn, Game.ReceiveCoin_btn, Game.LuckyBox_btn, Game.Lottery_Click_btn })
        {
            button.onClick.Invoke();
        }
        // The nine taps give nine native calls, in tap order.
        Assert.Equal(new[] { "GoToProfilePage()", "GoToCashRedPacketPage()", "GoToTaskPage()", "ClickRankSystem()", "UpgradeLuckyBagClick()",
            "GoToBonusDog()", "AdTaskEnterClick()", "ClickDailyChestEntry()", "LotteryClick()" }, Native);
        // Only three taps also raise a gesture check, and the list holds their enum values in the
        // order they were raised.
        Assert.Equal(new[] { (int)GestureGuidanceEnum.DailyMission, (int)GestureGuidanceEnum.Box, (int)GestureGuidanceEnum.Lottery }, checks);
    }

    [Fact]
    public void FloatingTreasureBoxShowsAndATapHidesIt()
    {
        List<int> checks = new List<int>();
        EventDispatcher.AddListener<int>(E.Events_OnGestureGuidanceCheck, checks.Add);
        Game.TreasureBox.gameObject.SetActive(false);
        Notify(E.Events_Receive_ShowFloatTreasureBox);
        Assert.True(Game.TreasureBox.gameObject.activeSelf);
        // Showing the box also starts its flying clip.
        Assert.True(Game.TreasureBoxAni.IsPlaying("Anim_boxfly"));
        Game.TreasureBox.onClick.Invoke();
        // A tap hides the box, calls native and raises the FloatBox gesture check.
        Assert.False(Game.TreasureBox.gameObject.activeSelf);
        Assert.Equal(new[] { "ClickFloatTreasureBox()" }, Native);
        Assert.Equal(new[] { (int)GestureGuidanceEnum.FloatBox }, checks);
    }

    [Fact]
    public void CashRedPacketShowsItsAmountOrHides()
    {
        User.Instance.CashRedPacketData = new CashRedPacketData { enabled = true, total = 12.5 };
        Notify(E.Events_Receive_CashRedPacket);
        Assert.True(Game.RedPacketRoot.activeSelf);
        // The amount is shown with two decimals, as is the refreshed value 3.1, which reads
        // "3.10".
        Assert.Equal("12.50", Game.RedPacket_Text.text);
        EventDispatcher.Notify(E.Events_Receive_RefreshRedPacketValue, 3.1);
        Assert.Equal("3.10", Game.RedPacket_Text.text);
        User.Instance.CashRedPacketData.enabled = false;
        Notify(E.Events_Receive_CashRedPacket);
        Assert.False(Game.RedPacketRoot.activeSelf);
    }

    [Fact]
    public void WelfareGuideOpensAndCloseGuideHidesItAfterTheClip()
    {
        User.Instance.NewUserWelfarData = new NewUserWelfarData { is_need_guide = true, new_user_welfare_target = 12.9f };
        Notify(E.Events_Receive_NewUserWelfare);
        // The target 12.9 is shown with its fraction dropped, as "12". Showing the guide also
        // records enNewuerWelfare as the pending guide.
        Assert.Equal("12", Game.NewuserWelfareNum_txt.text);
        Assert.Equal(ENGuideType.enNewuerWelfare, User.Instance.GuideType);
        Assert.True(Game.NewuserWelfareGuide_ani.IsPlaying("Anim_UI_NewerWelfareGuideImg_open"));
        // Events_CloseGuide starts the close clip. The root stays until that clip, a 1 s
        // placeholder in the stub, has run out: it is still shown after 9 frames and hidden after
        // 11.
        Notify(E.Events_CloseGuide);
        Assert.True(Game.NewuserWelfareGuide_ani.IsPlaying("Anim_UI_NewerWelfareGuideImg_close"));
        Frames(9);
        Assert.True(Game.NewuserWelfareGuideRoot_obj.activeSelf);
        Frames(2);
        Assert.False(Game.NewuserWelfareGuideRoot_obj.activeSelf);
        Assert.False(Game.NewuserWelfareBG_obj.activeSelf);

        User.Instance.NewUserWelfarData = new NewUserWelfarData { is_start_take_task = true, tip_msg = "0123456789" };
        Notify(E.Events_Receive_NewUserWelfare);
        // A ten-character tip sets the tip box to 490×104.
        Assert.Equal(new Vector2(490, 104), Game.NewuserWelfareTargetTips_rect.sizeDelta);
        Game.NewuserWelfare.onClick.Invoke();
        Game.NewuserWelfare.onClick.Invoke();
        // Two quick taps while the task tip is showing send nothing at once.
        Assert.Empty(Native);
        Frames(11);
        Assert.False(Game.NewuerWelfareTaskRoot_obj.activeSelf);
        Game.NewuserWelfare.onClick.Invoke();
        // After the tip's clip has ended and one more tap follows, Native holds two page calls.
        // The earlier taps therefore gave a call only once the clip was over, and only one between
        // them.
        Assert.Equal(new[] { "GoToNewUserWelfarePage()", "GoToNewUserWelfarePage()" }, Native);
        Notify(E.Events_Receive_RemoveNewUserWelfare);
        Assert.False(Game.NewuserWelfareRoot.activeSelf);
    }

    [Fact]
    public void RedPacketRainCountsDownThenSignalsReceive()
    {
        // This starts a countdown of 2 seconds. The receive signal stays hidden until the
        // countdown ends.
        EventDispatcher.Notify(E.Events_Receive_OnRedPacketRain, 2);
        Assert.False(Game.RedPackageRain_ReceiveSignal_obj.activeSelf);
        Frames(1, 0.5f);
        // After 0.5 s of the 2 s countdown, the text still reads 00:02.
        Assert.Equal("00:02", Game.RedPackageRain_TimeCount_txt.text);
        Game.RedPackageRain_Click_btn.onClick.Invoke();
        // Five more frames of 0.5 s bring the total to 3 s. This passes the end, so the text reads
        // 00:00, the countdown hides, the receive signal shows, and RedPacketRainComplete is sent.
        Frames(5, 0.5f);
        Assert.Equal("00:00", Game.RedPackageRain_TimeCount_txt.text);
        Assert.True(Game.RedPackageRain_ReceiveSignal_obj.activeSelf);
        Assert.False(Game.RedPackageRain_TimeCount_obj.activeSelf);
        Game.RedPackageRain_Click_btn.onClick.Invoke();
        // The flag in RedPacketRainClick is False for a tap during the countdown and True for a
        // tap once the receive signal shows.
        Assert.Equal(new[] { "RedPacketRainClick(False)", "RedPacketRainComplete()", "RedPacketRainClick(True)" }, Native);
        Notify(E.Events_Receive_HideRedPacketRain);
        Assert.False(Game.RedPackageRain_Root_obj.activeSelf);
    }

    [Fact]
    public void LotteryAndReceiveCoinEntriesFollowTheirEvents()
    {
        // The lottery entry follows the bool argument. The receive-coin entry has separate hide
        // and show events.
        EventDispatcher.Notify(E.Events_Receive_ShowLotteryState, false);
        Notify(E.Events_Receive_OnReceiveCoinBtnHide);
        Assert.False(Game.Lottery_Root_obj.activeSelf);
        Assert.False(Game.ReceiveCoin_Root_obj.activeSelf);
        EventDispatcher.Notify(E.Events_Receive_ShowLotteryState, true);
        Notify(E.Events_Receive_OnReceiveCoinBtnShow);
        Assert.True(Game.Lottery_Root_obj.activeSelf);
        Assert.True(Game.ReceiveCoin_Root_obj.activeSelf);
    }

    [Fact]
    public void BonusDogsEntranceAndCollectPopup()
    {
        EventDispatcher.Notify(E.Events_Receive_OnBonusDogsEntrance, 3.5f);
        // The float 3.5 is shown as "3.5".
        Assert.Equal("3.5", Game.BonusDogsEntranceValue_txt.text);
        Notify(E.Events_Recerve_OnHideBonusDogsEntrance);
        Assert.False(Game.BonusDogsEntrance_obj.activeSelf);
        EventDispatcher.Notify(E.Events_Receive_OnBonusDogsCollectAni, 0.4567f);
        // The progress is shown as a percentage with two decimals (0.4567 × 100 = 45.67) and also
        // fills the image directly.
        Assert.Equal("45.67%", Game.BonusDogsCollectAniProgress_txt.text);
        Assert.Equal(0.4567f, Game.BonusDogsCollectAniProgress_img.fillAmount);
        // Twelve frames of 0.25 s make 3 s, and the open clip is still playing. The thirteenth
        // frame, at 3.25 s, has switched to the close clip.
        Frames(12, 0.25f);
        Assert.True(Game.BonusDogsCollectAni_ani.IsPlaying("Anim_bonusdogs_open"));
        Frames(1, 0.25f);
        Assert.True(Game.BonusDogsCollectAni_ani.IsPlaying("Anim_bonusdogs_close"));
    }

    [Fact]
    public void WithdrawAndDailyTaskGuidesOpenAndATapEndsThem()
    {
        Game.GetMoneyMono.GetMoneyBtn_rect.localPosition = Pos(200, -300);
        User.Instance.GuideType = ENGuideType.enGetMoney;
        User.Instance.GameStatusData = new GameStatusData();
        Notify(E.Events_Receive_GameStatus);
        UICtrlGuide guide = Object.FindObjectOfType<UICtrlGuide>();
        // The highlight is placed at the withdraw button's position relative to the root. Here it
        // keeps (200, −300).
        Assert.Equal(Pos(200, -300), guide.Highlight_rect.localPosition);
        // The tap ends the withdraw guide. The guide type goes back to enNone, and the guide
        // screen closes through Events_CloseGuide.
        guide.Guide_btn.onClick.Invoke();
        Assert.Equal(ENGuideType.enNone, User.Instance.GuideType);
        // FindObjectOfType skips inactive and destroyed behaviours, so a closed guide gives null.
        Assert.Null(Object.FindObjectOfType<UICtrlGuide>());

        // The daily task guide records enDailyMission as the pending guide. Tapping it closes the
        // guide and goes to the task page, as the native calls show.
        Notify(E.Events_Receive_ShowDailyTaskGuide);
        Assert.Equal(ENGuideType.enDailyMission, User.Instance.GuideType);
        Object.FindObjectOfType<UICtrlGuide>().Guide_btn.onClick.Invoke();
        Assert.Null(Object.FindObjectOfType<UICtrlGuide>());
        Assert.Equal(new[] { "ShowWithdrawGuideSuccess()", "ClickWithdrawGuide()", "ClickCoinValue(True)",
            "ShowDailyTaskGuideSuccess()", "ClickDailyTaskGuide()", "GoToTaskPage()" }, Native);
    }

    [Fact]
    public void WeakHandGuideShowsAtTheTileAfterItsDelay()
    {
        // The null first tile is passed over, and the hand is placed at the blocker's position
        // (30, 40).
        LevelManager.Instance.Map.Tiles.AddRange(new[] { null, new Blocker { Position = Pos(30, 40) } });
        User.Instance.GuideType = ENGuideType.enWeak_Destory;
        Notify(E.Events_Receive_OnShowHandGuide);
        Assert.Equal(Pos(30, 40), Game.WeakGuideRoot_rect.localPosition);
        Frames(1, 0.15f);
        // After one frame of 0.15 s the hand is still hidden, and by 0.45 s it shows. Its delay
        // therefore ends between these times.
        Assert.False(Game.WeakGuideRoot_obj.activeSelf);
        Frames(2, 0.15f);
        Assert.True(Game.WeakGuideRoot_obj.activeSelf);
        Assert.Equal(Color.white, Game.WeakHand_img.color);
        // Events_OnWeakGuideChecked hides the hand and sends HideHandGuide to native.
        Notify(E.Events_OnWeakGuideChecked);
        Assert.False(Game.WeakGuideRoot_obj.activeSelf);
        Assert.Equal(new[] { "ShowHandGuideSuccess(0)", "HideHandGuide()" }, Native);
    }

    [Fact]
    public void DailyMissionBadgeShowsItsCountAndHidesAtZero()
    {
        EventDispatcher.Notify(E.Events_Receive_OnRefreshTaskCount, 3);
        Assert.True(Game.DailyMissionCorner_obj.activeSelf);
        Assert.Equal("3", Game.DailyMissionCorner_txt.text);
        // A count of 0 hides the badge rather than showing "0".
        EventDispatcher.Notify(E.Events_Receive_OnRefreshTaskCount, 0);
        Assert.False(Game.DailyMissionCorner_obj.activeSelf);
    }

    [Fact]
    public void BubbleIsAddedAndRaisedForItsGuide()
    {
        // The bubble added here is the one the bubble guide later raises. Its text shows the
        // string argument.
        EventDispatcher.Notify(E.Events_Receive_OnAddBubbleEvent, "bubble", 5);
        Assert.Equal("bubble", Game.BubbleRootMono.GetGuideBubbleTrans().GetComponent<UnityEngine.UI.Text>().text);
        User.Instance.GuideType = ENGuideType.en_Bubble;
        Notify(E.Events_Receive_OnShowHandGuide);
        // The guide's start event lifts the bubble canvas to order 998. Tapping the guide sends
        // the reset event, which brings it back to Default and 1.
        Assert.Equal(998, Game.BubbleRootMono.RootCanvas.sortingOrder);
        Object.FindObjectOfType<UICtrlGuide>().Guide_btn.onClick.Invoke();
        Assert.Equal("Default", Game.BubbleRootMono.RootCanvas.sortingLayerName);
        Assert.Equal(1, Game.BubbleRootMono.RootCanvas.sortingOrder);
    }

    [Fact]
    public void LuckyBagShowsProgressOrTomorrowOrHides()
    {
        User.Instance.LuckyBagData = new LuckyBagData { isShow = true, isShowProgress = true, currentLevel = 3, targetLevel = 10 };
        Notify(E.Events_Receive_OnLuckyBagEvent);
        Assert.Equal("第3/10关", Game.LuckyBag_txt.text);
        // Three of ten levels fills the bar to 0.3 and shows the level text.
        Assert.Equal(0.3f, Game.LuckyBagSlider_img.fillAmount);
        User.Instance.LuckyBagData.isShowProgress = false;
        Notify(E.Events_Receive_OnLuckyBagEvent);
        // Without progress, the tomorrow text shows and the bar is hidden. With isShow false, the
        // whole bag entry hides.
        Assert.Equal("明日继续", Game.LuckyBag_txt.text);
        Assert.False(Game.LuckyBagSlider_img.gameObject.activeSelf);
        User.Instance.LuckyBagData.isShow = false;
        Notify(E.Events_Receive_OnLuckyBagEvent);
        Assert.False(Game.LuckyBag_obj.activeSelf);
    }

    [Fact]
    public void SoundSettingsPanelAndSwitches()
    {
        Game.SoundGroup.SetActive(false);
        Game.SoundSetting.onClick.Invoke();
        // Tapping the settings button shows the full-screen catcher. Tapping that catcher hides
        // the sound group.
        Assert.True(Game.SoundSetting_Screen.gameObject.activeSelf);
        Game.SoundSetting_Screen.onClick.Invoke();
        Assert.False(Game.SoundGroup.activeSelf);
        User.Instance.GetSoundConfigData = new GetSoundConfigData { sound_config_ui_switch = true, background_sound_status = true };
        Notify(E.Events_Receive_OnGetSoundConfigEvent);
        // The config event is sent twice, yet three switches exist. The second event therefore
        // reuses the switches rather than adding more.
        Notify(E.Events_Receive_OnGetSoundConfigEvent);
        UICtrlSoundSwitch[] switches = Object.FindObjectsOfType<UICtrlSoundSwitch>();
        Assert.Equal(3, switches.Length);
        Assert.Same(Game.SoundGroup.transform, switches[0].transform.parent);
        // The first switch starts on because background_sound_status is true. A tap flips it off.
        Assert.True(switches[0].SwitchOn_obj.activeSelf);
        switches[0].Switch_btn.onClick.Invoke();
        Assert.False(switches[0].SwitchOn_obj.activeSelf);
        Assert.Equal(new[] { "OnSoundConfigClick(0, True)", "OnSoundConfigClick(0, False)", "OnSoundConfigClick(1, False)" }, Native);
        User.Instance.GetSoundConfigData.sound_config_ui_switch = false;
        Notify(E.Events_Receive_OnGetSoundConfigEvent);
        // sound_config_ui_switch false hides the settings button itself.
        Assert.False(Game.SoundSetting.gameObject.activeSelf);
    }

    [Fact]
    public void RankSystemShowsRankOrOldLevelInfo()
    {
        // Six sprite entries are added, and the rank with color_id 9 shows the symbol sprite of
        // entry 5.
        for (int i = 0; i < 6; i++)
        {
            Game.RankSystem_Sprites.Add(new RankSystemUIData { HeadSprite = new Sprite(), SymbolSprite = new Sprite() });
        }
        User.Instance.RankSystemData = new RankSystemData { have_rank_system = true, rank_name = "gold", color_id = 9, progress_bar_visitable = true, current_star_count = 3, target_star_count = 5 };
        Notify(E.Events_Receive_OnGetRankInfoEvent);
        Assert.Equal("gold", Game.RankSystem_HeadRank_txt.text);
        Assert.Same(Game.RankSystem_Sprites[5].SymbolSprite, Game.RankSystem_RankSymbol_img.sprite);
        Assert.Equal(new Vector2(0, 18), Game.RankSystem_RankSymbol_img.rectTransform.anchoredPosition);
        Assert.Equal("3/5", Game.RankSystem_RankSymbol_progress_txt.text);
        // Three of five stars gives "3/5" and a fill of 0.6.
        Assert.Equal(0.6f, Game.RankSystem_RankSymbol_sliceProgress.Fill_img.fillAmount);
        User.Instance.RankSystemData.have_rank_system = false;
        Notify(E.Events_Receive_OnGetRankInfoEvent);
        // Without a rank system, the old level info shows, the rank head hides, and the head's
        // touch area is resized.
        Assert.True(Game.OldLevelInfoGroup_obj.activeSelf);
        Assert.False(Game.RankSystem_HeadRank_obj.activeSelf);
        Assert.Equal(new Vector2(-120, 0), Game.HeadResposeArea_rect.offsetMax);
    }

    [Fact]
    public void DailyChestEntryAndCorner()
    {
        User.Instance.RefreshDailyChestData = new RefreshDailyChestData { enable = true, lastCount = 2 };
        Notify(E.Events_Receive_OnRefreshDailyChestEvent);
        Assert.Equal("2", Game.LuckyBoxCorner_txt.text);
        User.Instance.RefreshDailyChestData.lastCount = 0;
        Notify(E.Events_Receive_OnRefreshDailyChestEvent);
        Assert.True(Game.LuckyBox_obj.activeSelf);
        // A lastCount of 0 hides only the corner badge, while enable false hides the whole entry.
        Assert.False(Game.LuckyBoxCorner_obj.activeSelf);
        User.Instance.RefreshDailyChestData.enable = false;
        Notify(E.Events_Receive_OnRefreshDailyChestEvent);
        Assert.False(Game.LuckyBox_obj.activeSelf);
    }

    [Fact]
    public void SubPanelsShowWhatTheirEventsBring()
    {
        Game.LimitTimeActMono.Icon_obj.SetActive(false);
        Game.RedPackageMono.UpgradeRedPacket_obj.SetActive(false);
        Game.PiggyRoot.Dialog_obj.SetActive(false);
        // A remaining time of 75.6 s shows as "01:15": 75 whole seconds is 1 minute 15.
        User.Instance.GetMultipleEnterData = new GetMultipleEnterData { remain_time = 75.6 };
        foreach (string eventName in new[] { E.Events_Receive_OnMultipleEnterEvent, E.Events_Receive_OnLimitTimeActivityEvent, E.Events_Receive_OnReceiveUpgradeRedPacket,
            E.Events_Receive_OnShowStorageCoinBubbleEvent, E.Events_Receive_OnShowCollectStorageCoinAnimEventData })
        {
            Notify(eventName);
        }
        Assert.Equal("01:15", Game.DoubleCardMono.Time_txt.text);
        Assert.True(Game.LimitTimeActMono.Icon_obj.activeSelf);
        Assert.True(Game.RedPackageMono.UpgradeRedPacket_obj.activeSelf);
        Assert.True(Game.PiggyRoot.Dialog_obj.activeSelf);
        Assert.True(Game.PiggyRoot.FlyCoin_ani.isPlaying);

        User.Instance.GuideType = ENGuideType.en_GetMoneyBtn;
        Notify(E.Events_Receive_OnShowHandGuide);
        // The get-money button guide plays its clip. The tap sends Events_OnGetMoneyBtnAniStop,
        // which stops the clip and clears the light's alpha to 0.
        Assert.True(Game.GetMoneyBtnGuide_ani.IsPlaying("Anim_guide_getmoneybtn"));
        Object.FindObjectOfType<UICtrlGuide>().Guide_btn.onClick.Invoke();
        Assert.False(Game.GetMoneyBtnGuide_ani.isPlaying);
        Assert.Equal(0f, Game.GetMoneyBtnGuideLight_img.color.a);
    }

    [Fact]
    public void GestureHandShowsAtItsTargetAndHidesByType()
    {
        User.Instance.ShowGestureGuidanceEventData = new ShowGestureGuidanceEventData { type = (int)GestureGuidanceEnum.Box };
        Notify(E.Events_Receive_OnShowGestureGuidanceEvent);
        // Before the game is entered there is no gesture screen, so this show event finds nothing
        // to show.
        Assert.Null(Object.FindObjectOfType<UICtrlGestureGuidance>());
        Notify(E.Events_EnterGame);
        UICtrlGestureGuidance gesture = Object.FindObjectOfType<UICtrlGestureGuidance>();
        // The button is moved after entering, and the hand still lands on it. The target's
        // position is therefore read when the show event arrives.
        Game.LuckyBoxBtn_rect.localPosition = Pos(60, 70);
        Notify(E.Events_Receive_OnShowGestureGuidanceEvent);
        Assert.True(gesture.Hand_rect.gameObject.activeSelf);
        Assert.Equal(Pos(60, 70), gesture.Hand_rect.localPosition);
        User.Instance.OnHideGestureGuidanceEventData = new HideGestureGuidanceEventData { type = (int)GestureGuidanceEnum.Box };
        // A hide event of the same type hides the hand.
        Notify(E.Events_Receive_OnHideGestureGuidanceEvent);
        Assert.False(gesture.Hand_rect.gameObject.activeSelf);
        User.Instance.ShowGestureGuidanceEventData.type = (int)GestureGuidanceEnum.FloatBox;
        Notify(E.Events_Receive_OnShowGestureGuidanceEvent);
        // The FloatBox type parents the hand under the treasure box.
        Assert.Same(Game.TreasureBox_rect, gesture.Hand_rect.parent);
        User.Instance.ShowGestureGuidanceEventData.type = 99;
        gesture.Hand_rect.gameObject.SetActive(false);
        // An unknown type (99) leaves the hand hidden.
        Notify(E.Events_Receive_OnShowGestureGuidanceEvent);
        Assert.False(gesture.Hand_rect.gameObject.activeSelf);
    }

    [Fact]
    public void GuidesRaiseAndRestoreThePiggyAndGetMoneyPanels()
    {
        Notify(E.Events_Receive_OnShowStorageRewardGuide);
        // The storage guide lifts the piggy canvas to layer UI, order 998. The tap's
        // Events_OnPiggyGuideCheck puts it back to Default and 1.
        Assert.Equal("UI", Game.PiggyRoot.RootCanvas.sortingLayerName);
        Assert.Equal(998, Game.PiggyRoot.RootCanvas.sortingOrder);
        Object.FindObjectOfType<UICtrlGuide>().Guide_btn.onClick.Invoke();
        Assert.Equal("Default", Game.PiggyRoot.RootCanvas.sortingLayerName);
        Assert.Equal(1, Game.PiggyRoot.RootCanvas.sortingOrder);
        // The guide type is set to enNone before the ingots withdraw guide is shown. That guide's
        // check event likewise restores the get-money canvas.
        User.Instance.GuideType = ENGuideType.enNone;
        Notify(E.Events_Receive_OnShowIngotsWithdrawGuideEvent);
        Assert.Equal(998, Game.GetMoneyMono.RootCanvas.sortingOrder);
        Object.FindObjectOfType<UICtrlGuide>().Guide_btn.onClick.Invoke();
        Assert.Equal("Default", Game.GetMoneyMono.RootCanvas.sortingLayerName);
        Assert.Equal(1, Game.GetMoneyMono.RootCanvas.sortingOrder);
    }

    [Fact]
    public void CoinCardsArriveAndFlyToTheirSlot()
    {
        AndroidJavaClass.Answers["IsCoinCardEnable"] = true;
        AndroidJavaClass.Answers["GetCurrentCoinCardCount"] = 4;
        Game.CardEndPos_rect.localPosition = Pos(10, 20);
        Notify(E.Events_EnterGame);
        Notify(E.Events_OnCardArrive);
        // A card's arrival plays the collect clip on the card group.
        Assert.True(Game.CardGroup_ani.IsPlaying("Anim_UI_common_collect"));
        AndroidJavaClass.Answers["GetCurrentCoinCardCount"] = 5;
        User.Instance.CoinCardCountChangeEventData = new CoinCardCountChangeEventData { coin_card_count = 1 };
        Notify(E.Events_Receive_OnCoinCardCountChangeEvent);
        // The count is not changed while the card flies.
        Assert.Equal("×4", Game.CardCount_txt.text);
        Frames(11);
        // After the flight, the count is read from the native answer, 5, not from coin_card_count
        // 1. The flying card ends at the card slot's position.
        Assert.Equal("×5", Game.CardCount_txt.text);
        Assert.Equal(Pos(10, 20), Game.FlyCardMono.Card_rect.localPosition);
    }

    [Fact]
    public void BubbleFragmentsFlyToTheCounterAndGoBackToThePool()
    {
        List<int> done = new List<int>();
        EventDispatcher.AddListener<int, bool>(E.Events_OnFragmentsCollectAniDone, (count, couldGet) => done.Add(count));
        // The fragments message carries a position and JSON with a chip count of 3. The fragments
        // object is placed under the screen's root.
        EventDispatcher.Notify(E.Events_OnFragmentsGetTiledInfo, Pos(10, 20), "{\"chip_count\":3,\"could_get\":true}");
        BubbleFragmentsRoot fragments = Object.FindObjectOfType<BubbleFragmentsRoot>();
        Assert.Same(Game.RootRect, fragments.transform.parent);
        Frames(4);
        // Four frames are not enough for the flight. After two more, the done event carries 3 and
        // the counter shows "3".
        Assert.Empty(done);
        Frames(2);
        Assert.Equal(new[] { 3 }, done);
        Assert.Equal("3", Game.UIBubbleFragmentMono.FragmentCount_txt.text);
        Assert.False(fragments.gameObject.activeSelf);
        // When the flight finishes, the fragments object is made inactive and returned to the
        // pool, so the next Pop hands back that same object.
        Assert.Same(fragments.gameObject, ResourcePool.Instance.Pop(GlobalResPath.BubbleFragmentsRoot));
    }

    [Fact]
    public void GameSoundSetsTheVolume()
    {
        User.Instance.SetGameSoundEnableEventData = new SetGameSoundEnableEventData { enable = false };
        Notify(E.Events_Receive_OnSetGameSoundEnableEvent);
        // Disabling game sound sets the listener volume to 0, and enabling it sets the volume back
        // to 1.
        Assert.Equal(0f, AudioListener.volume);
        User.Instance.SetGameSoundEnableEventData.enable = true;
        Notify(E.Events_Receive_OnSetGameSoundEnableEvent);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void CloseTakesEveryListenerAndTapOff()
    {
        Notify(E.Events_EnterGame);
        Game.CloseUI();
        // Closing the screen also removes the gesture guidance screen that entering the game
        // opened.
        Assert.Null(Object.FindObjectOfType<UICtrlGestureGuidance>());
        IDictionary<string, System.Delegate> listeners = (IDictionary<string, System.Delegate>)typeof(EventDispatcher)
            .GetField("s_listeners", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        // Removing a listener leaves its key with a null delegate, so every value, not the count,
        // shows that all listeners were taken off.
        Assert.All(listeners, pair => Assert.Null(pair.Value));
        Native.Clear();
        Game.Head.onClick.Invoke();
        Game.Lottery_Click_btn.onClick.Invoke();
        Assert.Empty(Native);
        // The closed screen was destroyed, so UIManager's stored entry compares equal to null and
        // opening creates a new instance.
        Assert.NotSame(Game, UIManager.Instance.OpenUI<UICtrlGame>());
    }
}
