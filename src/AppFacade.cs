using UnityEngine;

/// <summary>
/// This is the start of the game. The scene creates it, and it opens the game screen.
/// </summary>
public class AppFacade : MonoBehaviour
{
    public static AppFacade Instance;

    /// <summary>
    /// This names the build's flavour, set in the scene. The game screen picks its colours by it.
    /// </summary>
    public string FlavorId;

    private void Awake()
    {
        Instance = this;
        UIManager.Instance.OpenUI<UICtrlGame>();
    }
}
