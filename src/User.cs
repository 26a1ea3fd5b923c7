/*
 * Keeps the player's level and pending guide type in the shared User.Instance, plus one field per
 * native message that holds the latest payload of that kind, each typed by a [Serializable] data
 * class declared below. The tests store a payload here and then send the matching event with no
 * arguments, so the game screen reads its values from these fields. Changing a stored object and
 * sending the event again updates the screen from the changed values.
 */
using System;

/// <summary>
/// This holds the player's state and the latest data that each native message has brought.
/// </summary>
public class User
{
    public static User Instance = new User();

    /// <summary>
    /// This is the device's notch height, by which the top of the screen moves down.
    /// </summary>
    public float TopOffset;
    /// <summary>
    /// Set from GameStatusData.highest_level when a status arrives (12 in the tests gives 12), and
    /// shown as the current level when the game is entered (7 shows "7").
    /// </summary>
    public int MaxLevel;
    /// <summary>
    /// The pending guide. enGetMoney opens the withdraw guide on the next game status or the next
    /// level. Tapping that guide sets this back to enNone.
    /// </summary>
    public ENGuideType GuideType = ENGuideType.enNone;

    public GameStatusData GameStatusData;
    public CashRedPacketData CashRedPacketData;
    public NewUserWelfarData NewUserWelfarData;
    public LoadNextLevelData LoadNextLevelData;
    public LuckyBagData LuckyBagData;
    public GetSoundConfigData GetSoundConfigData;
    public GetMultipleEnterData GetMultipleEnterData;
    public RankSystemData RankSystemData;
    public RefreshDailyChestData RefreshDailyChestData;
    public ShowGestureGuidanceEventData ShowGestureGuidanceEventData;
    public HideGestureGuidanceEventData OnHideGestureGuidanceEventData;
    public ShowQuickCoinRewardAnimEventData ShowQuickCoinRewardAnimEventData;
    public SetIngotsValueEventData SetIngotsValueEventData;
    public CoinCardCountChangeEventData CoinCardCountChangeEventData;
    public SetGameSoundEnableEventData SetGameSoundEnableEventData;
}

[Serializable]
public class GameStatusData
{
    public string head_image_url;
    public int highest_level;
    public int coin_value;
}

[Serializable]
public class CashRedPacketData
{
    public bool enabled;
    /// <summary>
    /// Shown with two decimals, so 12.5 reads "12.50".
    /// </summary>
    public double total;
}

[Serializable]
public class NewUserWelfarData
{
    /// <summary>
    /// Shown with the fraction dropped, so 12.9 reads "12".
    /// </summary>
    public float new_user_welfare_target;
    public bool is_need_guide;
    public bool is_start_take_task;
    public string tip_msg;
    public int could_take_tasks_count;
    public bool is_new_ui;
    public string new_ui_cash_count;
}

[Serializable]
public class LoadNextLevelData
{
    public int highest_level;
}

[Serializable]
public class LuckyBagData
{
    public bool isShow;
    public bool isShowProgress;
    public int currentLevel;
    /// <summary>
    /// currentLevel / targetLevel fills the bag's bar, so 3 of 10 gives 0.3.
    /// </summary>
    public int targetLevel;
}

[Serializable]
public class GetSoundConfigData
{
    public bool sound_config_ui_switch;
    public bool background_sound_status;
    public bool game_sound_status;
    public bool shock_status;
    public bool prompt_sound_ui_switch;
    public bool prompt_sound_status;
}

/// <summary>
/// remain_time is shown as minutes and seconds with the fraction dropped: 75.6 is 75 whole seconds
/// and reads "01:15".
/// </summary>
[Serializable]
public class GetMultipleEnterData
{
    /// <summary>
    /// This is the double card's remaining time in seconds.
    /// </summary>
    public double remain_time;
}

[Serializable]
public class RankSystemData
{
    public bool have_rank_system;
    public string rank_name;
    public int color_id;
    public bool progress_bar_visitable;
    public int current_star_count;
    /// <summary>
    /// current_star_count / target_star_count is shown as text and fills the rank bar, so 3 and 5
    /// read "3/5" with a fill of 0.6.
    /// </summary>
    public int target_star_count;
}

[Serializable]
public class RefreshDailyChestData
{
    public bool enable;
    /// <summary>
    /// A lastCount of 0 hides the corner badge but keeps the chest entry shown. enable false hides
    /// the entry itself.
    /// </summary>
    public int lastCount;
}

[Serializable]
public class ShowGestureGuidanceEventData
{
    public int type;
}

[Serializable]
public class HideGestureGuidanceEventData
{
    public int type;
}

[Serializable]
public class ShowQuickCoinRewardAnimEventData
{
    public int reward_value;
}

[Serializable]
public class SetIngotsValueEventData
{
    public int ingots_value;
}

[Serializable]
public class CoinCardCountChangeEventData
{
    public int coin_card_count;
}

[Serializable]
public class SetGameSoundEnableEventData
{
    public bool enable;
}

/// <summary>
/// The field names match the keys of the fragments message, which the tests send as JSON such as
/// {"chip_count":3,"could_get":true}.
/// </summary>
[Serializable]
public class BubbleFragmentSenderData
{
    public int chip_count;
    public bool could_get;
}

[Serializable]
public class RankSystemUIData
{
    public UnityEngine.Sprite HeadSprite;
    public UnityEngine.Sprite SymbolSprite;
}
