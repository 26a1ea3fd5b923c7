/// <summary>
/// These are the targets that the gesture guidance hand can point at.
/// </summary>
public enum GestureGuidanceEnum
{
    Bubble = 0,
    Box = 1,
    FloatBox = 2,
    Lottery = 3,
    Piggy = 4,
    DailyMission = 5,
    GetMoney = 6,
}
