/// <summary>
/// These are the guide types. Strong guides are below 100; weak guides start at 100, and the
/// value minus 100 is the index that the native side knows them by.
/// </summary>
public enum ENGuideType
{
    enNone = 0,
    enGetMoney = 1,
    enNewuerWelfare = 2,
    enDailyMission = 3,
    enPiggy = 4,
    enGetMoneyIngots = 5,
    en_GoldCard = 6,

    enWeak_Destory = 100,
    enWeak_TreasureBox = 101,
    enWeak_PropCoin = 102,
    enWeak_PropRedPacket = 103,
    enWeak_GetMoneyBox = 104,
    enWeak_DailyBox = 105,
    enWeak_Lottery = 106,
    en_GetMoneyBtn = 107,
    en_Bubble = 108,
    en_QuickCoin = 109,
}
