/*
 * Animated act-clear popup. On enable it hides the back and the clear mark, then shows the back
 * after 0.5 seconds with a sound effect. Tween-finish callbacks reveal the mark and then the OK
 * button. SetUI sets the act number, picks one of three card backs and stores the delegate that OK
 * runs.
 */
using UnityEngine;


public class PopupActClear : MonoBehaviour
{
    public GameObject Object_Back;
    public GameObject Object_ClearMark;
    public GameObject[] List_CardBack;
    public UILabel Label_ClearActNo;
    public GameObject OKButton;

    /// <summary>
    /// Set only when the act mark tween finishes, so OK presses before that are ignored.
    /// </summary>
    private bool _Click;
    private PopupEvent.ButtonDelegate _Delegate;


    public void SetUI(int clearActNo, PopupEvent.ButtonDelegate buttonDelegate)
    {
        Label_ClearActNo.text = clearActNo.ToString();

        _Delegate = buttonDelegate;

        // 뒷면 이미지
        if (clearActNo < 5)
        {   
            List_CardBack[0].SetActive(true);
            List_CardBack[1].SetActive(false);
            List_CardBack[2].SetActive(false);
        }
        else if (clearActNo < 10)
        {    
            List_CardBack[0].SetActive(false);
            List_CardBack[1].SetActive(true);
            List_CardBack[2].SetActive(false);
        }
        else
        {
            List_CardBack[0].SetActive(false);
            List_CardBack[1].SetActive(false);
            List_CardBack[2].SetActive(true);
        }
    }

    void OnEnable()
    {
        Object_Back.SetActive(false);
        Object_ClearMark.SetActive(false);

        // Invoke calls Play by name after 0.5 seconds, delaying the back until the popup has
        // appeared.
        Invoke("Play", 0.5f);
    }

    void Play()
    {
        Object_Back.SetActive(true);
        SoundFXManager.Instance.PlayOneShotFromID(1012, 1.0f);
    }

    public void OnFinishTween_Background()
    {
        Object_ClearMark.SetActive(true);
    }

    public void OnFinishTween_ActMark()
    {
        _Click = true;
        OKButton.SetActive(true);
    }
    
    public void OnClick_OK()
    {
        if (_Click)
        {
            if (_Delegate != null)
            {
                _Delegate();
            }
        }
    }
}
