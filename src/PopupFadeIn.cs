/*
 * Closes every open popup through PopupManager when OnFinish is called, such as from an animation
 * or tween event.
 */
using UnityEngine;

public class PopupFadeIn : MonoBehaviour
{
    public void OnFinish()
    {
        PopupManager.Instance.ClosePopupAll();
    }
}
