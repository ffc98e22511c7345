/*
 * Attendance popup showing the title, description and icon given to SetUI, with a single center
 * button.
 */
using UnityEngine;


public class PopupAttendance : MonoBehaviour
{
    public UILabel Label_Title;
    public UILabel Label_Desc;
    public UISprite Sprite_Icon;

    public PopupEvent.ButtonDelegate myDelegate;


    public void SetUI(string title, string desc, string icon, PopupEvent.ButtonDelegate buttonDelegate)
    {
        Label_Title.text = title;
        Label_Desc.text = desc;
        Sprite_Icon.spriteName = icon;
        // Resizes the sprite to the native size of the newly assigned sprite.
        Sprite_Icon.MakePixelPerfect();

        myDelegate = buttonDelegate;
    }

    /// <summary>
    /// Without a delegate the button closes the popup. With one, only the delegate runs, and
    /// closing is up to it.
    /// </summary>
    public void OnClick_CenterButton()
    {
        if (myDelegate == null)
        {
            PopupManager.Instance.ClosePopup();
        }
        else
        {
            myDelegate();
        }
    }
}
