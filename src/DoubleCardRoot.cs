/*
 * Shows the remaining time of a GetMultipleEnterData in Time_txt as an mm:ss countdown, formatted
 * by TimeUtils.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleCardRoot : MonoBehaviour
{
    public Text Time_txt;

    public void OnRegisterEvents()
    {
    }

    public void OnDeregisterEvents()
    {
    }

    public void OnRefreshTime(GetMultipleEnterData data)
    {
        Time_txt.text = TimeUtils.GetFormatCountDownStr(data.remain_time);
    }
}
