using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is one switch of the sound settings panel. A tap flips it and tells the native side.
/// </summary>
public class UICtrlSoundSwitch : MonoBehaviour
{
    public Button Switch_btn;
    public GameObject SwitchOn_obj;

    private ENSoundType m_type;
    private bool m_status;

    private void Awake()
    {
        Switch_btn.onClick.AddListener(OnClickSwitch);
    }

    public void OnInitSoundData(ENSoundType type, bool status)
    {
        m_type = type;
        ShowStatus(status);
    }

    private void OnClickSwitch()
    {
        ShowStatus(!m_status);
        AndroidManager.OnSoundConfigClick((int)m_type, m_status);
    }

    private void ShowStatus(bool status)
    {
        m_status = status;
        SwitchOn_obj.SetActive(status);
    }
}
