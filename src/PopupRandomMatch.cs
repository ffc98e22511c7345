/*
 * Shows a message and a number; OK runs the delegate given to SetUI, and Cancel only closes the
 * popup.
 */
using UnityEngine;

public class PopupRandomMatch : MonoBehaviour {

    public UILabel m_msgLabel;
    public UILabel m_countLabel;
    PopupEvent.ButtonDelegate m_OKAction;

    public void SetUI(string msg, int count, PopupEvent.ButtonDelegate action)
    {
        m_msgLabel.text = msg;
        m_countLabel.text = count.ToString();
        m_OKAction = action;
    }    

    public void OnClick_Cancel()
    {
        DontDestroy<PopupManager>.Instance.ClosePopup();
    }

    public void OnClick_OK()
    {
        // If SetUI got a null delegate or was never called, OK does nothing.
        if (m_OKAction != null)
            m_OKAction();
    }
}
