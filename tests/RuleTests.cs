/*
 * Tests the game screen's event-driven rules. Each fact sets state on User.Instance,
 * LevelManager.Instance or the screen objects, raises events through Notify or
 * EventDispatcher.Notify, and advances frames. It then checks the screen objects, and the call
 * strings collected in Native, against the expected result. Later steps read the state that
 * earlier ones leave behind, so the order of notifications inside a fact is part of what it
 * checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using E = GlobalEventsName;

/// <summary>The rules, branches and error paths that the screen's jobs rest on.</summary>
public class RuleTests : ScreenTest
{
    /// <summary>
    /// Sets the level score, raises the blocker-destroyed event and runs 12 frames so the bar can
    /// settle. It returns the fill amount of the score slider's image, which the facts below
    /// compare with fixed values.
    /// </summary>
    private float ScoreBarAt(int score)
    {
        LevelManager.Instance.CurLevelCore = score;
        Notify(E.Events_DestroyBlokcer);
        Frames(12);
        return Game.NewScoreSlider_progress.Fill_img.fillAmount;
    }

    [Fact]
    public void ScoreBarHasThreeSegmentsAndAFullBarStaysFullUntilTheNextEnter()
    {
        // The first enter starts a fresh bar. In the first segment each point adds 0.0035 of fill,
        // as 40 → 0.14 here and 50 → 0.175 at the end both show.
        Notify(E.Events_EnterGame);
        Assert.Equal(0.14f, ScoreBarAt(40), 4);
        Assert.Equal(0.825f, ScoreBarAt(300), 4);
        // At 300 the second star animation plays and the third does not yet; it starts only once
        // the bar reaches 1 at 500.
        Assert.True(Game.NewStarGoList[1].Anim.isPlaying);
        Assert.False(Game.NewStarGoList[2].Anim.isPlaying);
        Assert.Equal(1f, ScoreBarAt(500));
        Assert.True(Game.NewStarGoList[2].Anim.isPlaying);
        // A lower score after the bar is full leaves it at 1; only the next enter resets the bar
        // and the star animations.
        Assert.Equal(1f, ScoreBarAt(50));
        Notify(E.Events_EnterGame);
        Assert.False(Game.NewStarGoList[0].Anim.isPlaying);
        Assert.Equal(0.175f, ScoreBarAt(50), 4);
    }

    [Fact]
    public void GuideTypesDecideWhichGuidesMayStart()
    {
        // With enDailyMission set, none of the four guide events may start a guide, change the
        // type or produce a Native call.
        User.Instance.GuideType = ENGuideType.enDailyMission;
        Notify(E.Events_Receive_OnShowHandGuide);
        Notify(E.Events_Receive_OnShowStorageRewardGuide);
        Notify(E.Events_Receive_OnShowIngotsWithdrawGuideEvent);
        Notify(E.Events_Receive_OnShowGoldCardGuideEvent);
        Assert.Equal(ENGuideType.enDailyMission, User.Instance.GuideType);
        Assert.Null(Object.FindObjectOfType<UICtrlGuide>());
        Assert.Empty(Native);

        // enWeak_Lottery blocks the gold card guide but lets the ingots withdraw guide start,
        // which replaces the type with enGetMoneyIngots.
        User.Instance.GuideType = ENGuideType.enWeak_Lottery;
        Notify(E.Events_Receive_OnShowGoldCardGuideEvent);
        Assert.Null(Object.FindObjectOfType<UICtrlGuide>());
        Notify(E.Events_Receive_OnShowIngotsWithdrawGuideEvent);
        Assert.Equal(ENGuideType.enGetMoneyIngots, User.Instance.GuideType);

        // The open guide is closed first so that the later FindObjectOfType finds only the gold
        // card guide.
        Object.FindObjectOfType<UICtrlGuide>().CloseUI();
        User.Instance.GuideType = ENGuideType.enNone;
        Game.GoldCardMono.transform.localPosition = Pos(5, 6);
        Notify(E.Events_Receive_OnShowGoldCardGuideEvent);
        Assert.Equal(ENGuideType.en_GoldCard, User.Instance.GuideType);
        // The highlight copies the gold card's local position, so moving the card to (5, 6)
        // beforehand makes that copy visible.
        Assert.Equal(Pos(5, 6), Object.FindObjectOfType<UICtrlGuide>().Highlight_rect.localPosition);
    }

    [Fact]
    public void WithdrawGuideBeforeEnterShiftsTheGroupsOnlyOnce()
    {
        // TopOffset and an enGetMoney guide make loading the next level move the top group, here
        // to (0, -94).
        User.Instance.TopOffset = 30;
        User.Instance.GuideType = ENGuideType.enGetMoney;
        User.Instance.LoadNextLevelData = new LoadNextLevelData();
        Notify(E.Events_Receive_OnLoadNextLevel);
        Assert.Equal(new Vector2(0, -94), Game.TopGroup_rect.anchoredPosition);
        // Resetting the group to zero and entering again shows that the enter does not shift it a
        // second time.
        Game.TopGroup_rect.anchoredPosition = Vector2.zero;
        Notify(E.Events_EnterGame);
        Assert.Equal(Vector2.zero, Game.TopGroup_rect.anchoredPosition);
    }

    [Fact]
    public void RedPacketRainReportsItsEndOnceAndAnEmptyRainEndsAtOnce()
    {
        // A rain with a count of 1 reports completion once, after its 30 frames.
        EventDispatcher.Notify(E.Events_Receive_OnRedPacketRain, 1);
        Frames(30);
        Assert.Single(Native, "RedPacketRainComplete()");
        // A count of 0 reports completion again with no frames run, and it still shows the receive
        // signal object.
        EventDispatcher.Notify(E.Events_Receive_OnRedPacketRain, 0);
        Assert.True(Game.RedPackageRain_ReceiveSignal_obj.activeSelf);
        Assert.Equal(2, Native.Count(call => call == "RedPacketRainComplete()"));
    }

    [Fact]
    public void BonusPopupClosesThreeSecondsAfterTheLastEventOrOnEscape()
    {
        // Frames here run 0.25 each, so 8 frames put 2 seconds between the two events; the second
        // event restarts the wait.
        EventDispatcher.Notify(E.Events_Receive_OnBonusDogsCollectAni, 0.1f);
        Frames(8, 0.25f);
        EventDispatcher.Notify(E.Events_Receive_OnBonusDogsCollectAni, 0.2f);
        // After the second event, 12 frames make exactly 3 seconds and the popup is still open;
        // the 13th frame starts the close animation.
        Frames(12, 0.25f);
        Assert.True(Game.BonusDogsCollectAni_ani.IsPlaying("Anim_bonusdogs_open"));
        Frames(1, 0.25f);
        Assert.True(Game.BonusDogsCollectAni_ani.IsPlaying("Anim_bonusdogs_close"));

        Game.BonusDogsCollectAni_ani.Stop();
        // With nothing open, Escape starts nothing; after a new event the same key starts the
        // close animation at once.
        Frames(1, 0.25f, KeyCode.Escape);
        Assert.False(Game.BonusDogsCollectAni_ani.isPlaying);
        EventDispatcher.Notify(E.Events_Receive_OnBonusDogsCollectAni, 0.3f);
        Frames(1, 0.25f, KeyCode.Escape);
        Assert.True(Game.BonusDogsCollectAni_ani.IsPlaying("Anim_bonusdogs_close"));
    }

    [Fact]
    public void HandGuideIsDroppedWithoutItsTarget()
    {
        // The null tile leaves the weak guides without a target; the lottery root is switched off
        // on each pass for the same reason.
        LevelManager.Instance.Map.Tiles.Add(null);
        foreach (ENGuideType type in new[] { ENGuideType.enWeak_Destory, ENGuideType.enWeak_PropCoin, ENGuideType.enWeak_PropRedPacket, ENGuideType.enWeak_Lottery })
        {
            Game.Lottery_Root_obj.SetActive(false);
            User.Instance.GuideType = type;
            Notify(E.Events_Receive_OnShowHandGuide);
            // Each dropped guide resets the type to enNone and, as the checks after the loop show,
            // neither shows the hand nor makes a Native call.
            Assert.Equal(ENGuideType.enNone, User.Instance.GuideType);
        }
        Frames(5);
        Assert.False(Game.WeakGuideRoot_obj.activeSelf);
        Assert.Empty(Native);

        // Once a red packet blocker exists, the hand is placed at its position.
        LevelManager.Instance.RedPacketBlocker = new Blocker { Position = Pos(7, 8) };
        User.Instance.GuideType = ENGuideType.enWeak_PropRedPacket;
        Notify(E.Events_Receive_OnShowHandGuide);
        Assert.Equal(Pos(7, 8), Game.WeakGuideRoot_rect.localPosition);
        User.Instance.GuideType = ENGuideType.en_Bubble;
        Notify(E.Events_Receive_OnShowHandGuide);
        Assert.Null(Object.FindObjectOfType<UICtrlGuide>());
        // Only the two guides that started report success, in order; the bubble guide opens no
        // UICtrlGuide.
        Assert.Equal(new[] { "ShowHandGuideSuccess(3)", "ShowHandGuideSuccess(8)" }, Native);
    }

    [Fact]
    public void HeadDownloadErrorWaitsForTheNextGameStatus()
    {
        using (HeadServer server = new HeadServer(500))
        {
            User.Instance.GuideType = ENGuideType.enGetMoney;
            User.Instance.GameStatusData = new GameStatusData { head_image_url = server.Url };
            Notify(E.Events_Receive_GameStatus);
            // The first request ends without a texture; the sleep and two frames give its result
            // time to arrive before the checks.
            FramesUntil(() => server.Requests == 1);
            System.Threading.Thread.Sleep(300);
            Frames(2);
            Assert.Null(Game.HeadImg.texture);
            Assert.Equal(new[] { "ShowWithdrawGuideSuccess()" }, Native);
            // Only the next game status event requests the head image again; the second answer
            // becomes the texture, byte for byte.
            Notify(E.Events_Receive_GameStatus);
            FramesUntil(() => Game.HeadImg.texture != null);
            Assert.Equal(2, server.Requests);
            Assert.Equal(server.Image, ((Texture2D)Game.HeadImg.texture).GetRawTextureData());
        }
    }

    [Fact]
    public void QuickCoinRewardAloneWhenTheCountIsNotANumber()
    {
        // A count text that does not parse as a plain number is replaced by the reward value
        // alone, rather than having the reward added to it.
        Game.GetMoneyMono.CoinCount_txt.text = "1.2万";
        User.Instance.ShowQuickCoinRewardAnimEventData = new ShowQuickCoinRewardAnimEventData { reward_value = 25 };
        Notify(E.Events_OnQuickFlyEffectDone);
        Assert.Equal("25", Game.GetMoneyMono.CoinCount_txt.text);
    }

    [Theory]
    [InlineData("star5", FontStyle.Bold, 1f, 0.941f)]
    [InlineData("other", FontStyle.Normal, 1f, 1f)]
    public void FlavourPicksTheLevelColours(string flavorId, FontStyle style, float red, float green)
    {
        AppFacade.Instance.FlavorId = flavorId;
        Notify(E.Events_EnterGame);
        Assert.Equal(style, Game.LevelCount_txt.fontStyle);
        // The blue channel is 0 for star5 and 1 otherwise, so star5 gives (1, 0.941, 0) and any
        // other flavour gives white.
        Assert.Equal(new Color(red, green, flavorId == "star5" ? 0f : 1f, 1), Game.Level_txt.color);
    }

    [Fact]
    public void WelfareBubbleFollowsTheTaskCountAndTheUiVersion()
    {
        // With the new UI, only the new bubble shows, and its text wraps the cash count in a
        // colour tag.
        User.Instance.NewUserWelfarData = new NewUserWelfarData { could_take_tasks_count = 1, is_new_ui = true, new_ui_cash_count = "0.3" };
        Notify(E.Events_Receive_NewUserWelfare);
        Assert.True(Game.NewuerWelfareCanReceiveRoot_obj_new.activeSelf);
        Assert.False(Game.NewuerWelfareCanReceiveRoot_obj.activeSelf);
        Assert.Equal("可领<color=#008E4A>0.3</color>元", Game.NewuerWelfareCanReceiveRoot_txt_new.text);
        User.Instance.NewUserWelfarData.is_new_ui = false;
        Notify(E.Events_Receive_NewUserWelfare);
        Assert.True(Game.NewuerWelfareCanReceiveRoot_obj.activeSelf);
        // A task count of 0 hides both bubbles, whichever UI version is set.
        User.Instance.NewUserWelfarData.could_take_tasks_count = 0;
        Notify(E.Events_Receive_NewUserWelfare);
        Assert.False(Game.NewuerWelfareCanReceiveRoot_obj.activeSelf);
        Assert.False(Game.NewuerWelfareCanReceiveRoot_obj_new.activeSelf);
    }

    [Fact]
    public void SoundPanelBuildsThePromptSwitchOnlyWhenItsUiSwitchIsOn()
    {
        User.Instance.GetSoundConfigData = new GetSoundConfigData { sound_config_ui_switch = true, prompt_sound_ui_switch = true, prompt_sound_status = true };
        Notify(E.Events_Receive_OnGetSoundConfigEvent);
        UICtrlSoundSwitch[] switches = Object.FindObjectsOfType<UICtrlSoundSwitch>();
        // With both UI switches on, four switches are built; the fourth, built with
        // prompt_sound_status true, reports False when clicked.
        Assert.Equal(4, switches.Length);
        switches[3].Switch_btn.onClick.Invoke();
        Assert.Equal(new[] { "OnSoundConfigClick(4, False)" }, Native);
    }

    [Fact]
    public void CoinCardsOffIgnoreCountsAndAnEmptyCountSetsTheTextAtOnce()
    {
        User.Instance.CoinCardCountChangeEventData = new CoinCardCountChangeEventData { coin_card_count = 0 };
        // While IsCoinCardEnable has no true answer, the card root stays hidden and the count text
        // stays empty, even though a count of 2 is available.
        AndroidJavaClass.Answers["GetCurrentCoinCardCount"] = 2;
        Notify(E.Events_EnterGame);
        Notify(E.Events_Receive_OnCoinCardCountChangeEvent);
        Assert.False(Game.CardMonoRoot_obj.activeSelf);
        Assert.Equal("", Game.CardCount_txt.text);
        AndroidJavaClass.Answers["IsCoinCardEnable"] = true;
        Notify(E.Events_EnterGame);
        // The text is cleared after the enter, so the ×2 below can only come from the count event.
        // With an event count of 0, that event writes the queried count of 2 at once.
        Game.CardCount_txt.text = "";
        Notify(E.Events_Receive_OnCoinCardCountChangeEvent);
        Assert.Equal("×2", Game.CardCount_txt.text);
    }
}
