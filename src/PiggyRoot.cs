using UnityEngine;

/// <summary>
/// This is the storage panel (the piggy bank) with its speech bubble and its coin fly.
/// </summary>
public class PiggyRoot : MonoBehaviour
{
    public enum PiggyCurrentyType
    {
        Coin,
        Ignots,
    }

    public RectTransform PiggyRoot_rect;
    public Canvas RootCanvas;
    public GameObject Dialog_obj;
    public Animation FlyCoin_ani;

    private const string FLY_COIN_CLIP_NAME = "Anim_piggy_flycoin";

    /// <summary>
    /// This is the currency that the storage holds, as the scene sets it.
    /// </summary>
    public PiggyCurrentyType GetCurentType { get; set; }

    public void Init()
    {
    }

    public void OnQuit()
    {
    }

    public void OnReceiveDialogEvent()
    {
        Dialog_obj.SetActive(true);
    }

    public void OnReceiveFlyCoinEvent()
    {
        FlyCoin_ani.Play(FLY_COIN_CLIP_NAME);
    }
}
