using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is a progress bar whose fill can move to its new value over the following frames.
/// </summary>
public class GUIProgress : MonoBehaviour
{
    public Image Fill_img;

    /// <summary>
    /// This is how much of the bar the fill moves per second.
    /// </summary>
    private float m_speed = 1f;
    private float m_target = 0f;
    private bool m_moving = false;
    private Action m_onDone;

    /// <summary>
    /// The fill shows value, moving there from the from value when anim is set, and onDone runs
    /// when it is there.
    /// </summary>
    public void SliderShow(float value, bool anim = false, Action onDone = null, float from = 0)
    {
        m_target = value;
        m_onDone = onDone;
        Fill_img.fillAmount = anim ? from : value;
        m_moving = true;
    }

    private void Update()
    {
        if (m_moving)
        {
            Fill_img.fillAmount = Mathf.MoveTowards(Fill_img.fillAmount, m_target, m_speed * Time.deltaTime);
            if (Fill_img.fillAmount == m_target)
            {
                m_moving = false;
                m_onDone?.Invoke();
            }
        }
    }
}
