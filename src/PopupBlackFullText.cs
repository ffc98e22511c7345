/*
 * Full-text popup that shows a title and description and closes through PopupManager.
 */
using UnityEngine;


public class PopupBlackFullText : MonoBehaviour
{
    public UILabel Label_Title;
    public UILabel Label_Desc;

    public void SetText(string title, string desc)
    {
        Label_Title.text = title;
        Label_Desc.text = desc;
        // The collider is refitted to the new text size after the description changes.
        Label_Desc.ResizeCollider();
    }

    public void OnClick_Close()
    {
        PopupManager.Instance.ClosePopup();
    }
}
