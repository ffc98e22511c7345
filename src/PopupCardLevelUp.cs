/*
 * Card level-up popup. SetCard stores the card statically before the popup starts. Start plays a
 * sound and spawns a CardIcon under IconContainer for that card, and a tween callback then hides a
 * window and enables closing.
 */
using design;
using UnityEngine;


public class PopupCardLevelUp : MonoBehaviour
{
    public GameObject CardIcon;
    public Transform IconContainer;
    /// <summary>
    /// Static, so it outlives each popup instance. It must be set through SetCard before Start
    /// runs, and the last card set stays until it is replaced.
    /// </summary>
    private static Card _Card;
    public GameObject Obj_Button;

    private bool complete_tween;


    void Start()
    {
        SoundFXManager.Instance.PlayOneShotFromID(2001, 1f);

        var go = Instantiate(CardIcon) as GameObject;
        var icon = go.GetComponent<CardIcon>();
        
        if (_Card != null)
        {
            icon.SetCardInfo(_Card, true);
        }
        
        go.transform.parent = IconContainer;
        go.transform.InitTransform();

        if (_Card != null)
        {
            var modelObj = go.FindChildObject("Model");
            // Scales the icon's "Model" child to 640 on every axis; this is skipped when no card
            // was set.
            modelObj.transform.localScale = Vector3.one * 640f;
        }

        complete_tween = false;
    }

    public static void SetCard(Card _card)
    {
        _Card = _card;
    }

    public void OnClick_Close()
    {
        // Clicks before OnFinish_Tween has run are ignored.
        if (complete_tween)
        {
            PopupManager.Instance.ClosePopup();
        }
    }

    public void OnFinish_Tween(GameObject _window)
    {
        _window.SetActive(false);

        complete_tween = true;
        Obj_Button.SetActive(true);
    }
}
