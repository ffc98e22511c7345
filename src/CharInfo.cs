/*
 * Character description overlay. Opening shows the panel and replays its alpha tween from the
 * start; closing hides it and stops the tween.
 */
using UnityEngine;

public class CharInfo : MonoBehaviour
{
    public UIPanel m_panel;
    public UILabel m_desc;
    public TweenAlpha m_tween;

    public void SetCharInfo(string _info)
    {
        m_desc.text = _info;
    }

    public void OpenCharInfo()
    {
        m_panel.alpha = 1f;
        m_tween.ResetToBeginning();
        m_tween.PlayForward();
    }

    public void CloseCharInfo()
    {
        m_panel.alpha = 0f;
        m_tween.enabled = false;
    }
}
