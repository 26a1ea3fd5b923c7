using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is the fragment counter that the bubble fragments fly to. It shows the count of the last
/// collection.
/// </summary>
public class UIBubbleFragmentRoot : MonoBehaviour
{
    public Text FragmentCount_txt;

    public void Init()
    {
        EventDispatcher.AddListener<int, bool>(GlobalEventsName.Events_OnFragmentsCollectAniDone, OnFragmentsCollectAniDone);
    }

    public void Quit()
    {
        EventDispatcher.RemoveListener<int, bool>(GlobalEventsName.Events_OnFragmentsCollectAniDone, OnFragmentsCollectAniDone);
    }

    public RectTransform GetRect()
    {
        return (RectTransform)transform;
    }

    private void OnFragmentsCollectAniDone(int chipCount, bool couldGet)
    {
        FragmentCount_txt.text = chipCount.ToString();
    }
}
