/*
 * Holds the withdraw panel's texts and a two-value mode flag that starts at None. SetCurrencyCount
 * writes a count to the coin text for Coin and to the ingot text for any other type. isState and
 * ChangeState read and set the mode.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is the withdraw panel: the coin and ingot counts and the withdraw button.
/// </summary>
public class GetMoneyRoot : MonoBehaviour
{
    public enum ModeState
    {
        None,
        Wait,
    }

    public RectTransform GetMoneyBtn_rect;
    public Canvas RootCanvas;
    public Text CoinCount_txt;
    public Text CoinMoneyCount_txt;
    public Text IgnotsCount_txt;
    public Outline CoinMoneyCount_outLine;
    public Outline IgnotsMoneyCount_outline;

    private ModeState m_state = ModeState.None;

    public void OnInit()
    {
    }

    public void OnQuit()
    {
    }

    public bool isState(ModeState state)
    {
        return m_state == state;
    }

    public void ChangeState(ModeState state)
    {
        m_state = state;
    }

    public void SetCurrencyCount(int count, CurrencyType type)
    {
        Text countText = type == CurrencyType.Coin ? CoinCount_txt : IgnotsCount_txt;
        // ToString adds no grouping, so 3450 shows as 3450.
        countText.text = count.ToString();
    }
}
