/// <summary>
/// These are the sound switches. 0 stands for the whole settings panel in OnSoundConfigClick.
/// </summary>
public enum ENSoundType
{
    enBackGround = 1,
    enGameSound = 2,
    enShock = 3,
    enPromptSound = 4,
}
