/*
 * Generic three-button popup handler. Each OnClick method runs its delegate if one is set and
 * otherwise does nothing, and the m_ properties are aliases over the same three fields.
 */
using UnityEngine;


public class PopupEvent : MonoBehaviour
{
    public delegate void ButtonDelegate();

    public ButtonDelegate LeftDelegate;
    public ButtonDelegate CenterDelegate;
    public ButtonDelegate RightDelegate;
    /// <summary>
    /// The alias names do not follow button position: close maps to the left button, ok to the
    /// center and cancel to the right.
    /// </summary>
    public ButtonDelegate m_closeHandler { get { return LeftDelegate; } set { LeftDelegate = value; } }
    public ButtonDelegate m_cancelHandler { get { return RightDelegate; } set { RightDelegate = value; } }
    public ButtonDelegate m_okHandler { get { return CenterDelegate; } set { CenterDelegate = value; } }


    public void OnClick_LeftButton()
    {
        if (LeftDelegate != null)
        {
            LeftDelegate();
        }
    }

    public void OnClick_CenterButton()
    {
        if (CenterDelegate != null)
        {
            CenterDelegate();
        }
    }

    public void OnClick_RightButton()
    {
        if (RightDelegate != null)
        {
            RightDelegate();
        }
    }
}
