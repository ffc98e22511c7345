using UnityEngine;


public class PopupChangeScene : MonoBehaviour
{
    public PopupEvent.ButtonDelegate btnDelegate;


    public void OnFinish()
    {
        if (btnDelegate != null)
        {
            btnDelegate();
        }
    }
}
