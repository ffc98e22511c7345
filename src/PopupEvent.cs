using UnityEngine;


public class PopupEvent : MonoBehaviour
{
    public delegate void ButtonDelegate();

    public ButtonDelegate LeftDelegate;
    public ButtonDelegate CenterDelegate;
    public ButtonDelegate RightDelegate;


    /// <summary>
    /// Each button invokes its delegate only when one is set; otherwise the click does nothing.
    /// </summary>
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
