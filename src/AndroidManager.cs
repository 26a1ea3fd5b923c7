/*
 * Forwards game actions to the native Android side by calling static methods of the Java class
 * com.game.unity.AndroidBridge by name. Each public method calls the Java method that has its own
 * name and passes its arguments in order. The two getters call CallStatic<int> and
 * CallStatic<bool> and return what the bridge gives back. A new AndroidJavaClass is built for
 * every call.
 */
using UnityEngine;

/// <summary>
/// This hands the game's calls to the native Android app, each under its own name with its
/// arguments.
/// </summary>
public static class AndroidManager
{
    /// <summary>
    /// This must be the fully qualified name of the Java class that defines every static method
    /// called below.
    /// </summary>
    private const string ANDROID_BRIDGE_CLASS = "com.game.unity.AndroidBridge";

    public static void SetCoinIconPosition(int x, int y)
    {
        Call("SetCoinIconPosition", x, y);
    }

    public static void SetStorageIconPosition(int x, int y)
    {
        Call("SetStorageIconPosition", x, y);
    }

    public static void GoToProfilePage()
    {
        Call("GoToProfilePage");
    }

    public static void ClickFloatTreasureBox()
    {
        Call("ClickFloatTreasureBox");
    }

    public static void GoToCashRedPacketPage()
    {
        Call("GoToCashRedPacketPage");
    }

    public static void GoToNewUserWelfarePage()
    {
        Call("GoToNewUserWelfarePage");
    }

    public static void GoToTaskPage()
    {
        Call("GoToTaskPage");
    }

    public static void ShowWithdrawGuideSuccess()
    {
        Call("ShowWithdrawGuideSuccess");
    }

    public static void RedPacketRainClick(bool canReceive)
    {
        Call("RedPacketRainClick", canReceive);
    }

    public static void RedPacketRainComplete()
    {
        Call("RedPacketRainComplete");
    }

    public static void LotteryClick()
    {
        Call("LotteryClick");
    }

    public static void AdTaskEnterClick()
    {
        Call("AdTaskEnterClick");
    }

    public static void ClickDailyChestEntry()
    {
        Call("ClickDailyChestEntry");
    }

    public static void GoToBonusDog()
    {
        Call("GoToBonusDog");
    }

    public static void ClickDailyTaskGuide()
    {
        Call("ClickDailyTaskGuide");
    }

    public static void ClickWithdrawGuide()
    {
        Call("ClickWithdrawGuide");
    }

    public static void ClickCoinValue(bool fromGuide)
    {
        Call("ClickCoinValue", fromGuide);
    }

    public static void ShowDailyTaskGuideSuccess()
    {
        Call("ShowDailyTaskGuideSuccess");
    }

    public static void ShowHandGuideSuccess(int type)
    {
        Call("ShowHandGuideSuccess", type);
    }

    public static void HideHandGuide()
    {
        Call("HideHandGuide");
    }

    public static void UpgradeLuckyBagClick()
    {
        Call("UpgradeLuckyBagClick");
    }

    /// <summary>
    /// type takes an ENSoundType value from 1 to 4, or 0 for the whole settings panel, as
    /// ENSoundType describes.
    /// </summary>
    public static void OnSoundConfigClick(int type, bool status)
    {
        Call("OnSoundConfigClick", type, status);
    }

    public static void ClickRankSystem()
    {
        Call("ClickRankSystem");
    }

    /// <summary>
    /// This reads the value synchronously from the bridge and returns it unchanged.
    /// </summary>
    public static int GetCurrentCoinCardCount()
    {
        return new AndroidJavaClass(ANDROID_BRIDGE_CLASS).CallStatic<int>("GetCurrentCoinCardCount");
    }

    public static bool IsCoinCardEnable()
    {
        return new AndroidJavaClass(ANDROID_BRIDGE_CLASS).CallStatic<bool>("IsCoinCardEnable");
    }

    /// <summary>
    /// params packs zero or more boxed arguments, and they reach CallStatic in this order, so their
    /// order and types must match the Java method's signature.
    /// </summary>
    private static void Call(string method, params object[] args)
    {
        new AndroidJavaClass(ANDROID_BRIDGE_CLASS).CallStatic(method, args);
    }
}
