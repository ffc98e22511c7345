/*
 * Holds a delegate run when OnFinish is called at the end of a scene-change transition.
 * m_openHandler is another name for the same field.
 */
using UnityEngine;


public class PopupChangeScene : MonoBehaviour
{
    public PopupEvent.ButtonDelegate btnDelegate;
    public PopupEvent.ButtonDelegate m_openHandler { get { return btnDelegate; } set { btnDelegate = value; } }


    public void OnFinish()
    {
        if (btnDelegate != null)
        {
            btnDelegate();
        }
    }
}
