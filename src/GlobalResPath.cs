/// <summary>
/// These are the resource paths of the prefabs that the game loads.
/// </summary>
public static class GlobalResPath
{
    public const string UICtrlSoundSwitchPath = "Prefabs/UI/UICtrlSoundSwitch";
    public const string BubbleFragmentsRoot = "Prefabs/UI/BubbleFragmentsRoot";
}
