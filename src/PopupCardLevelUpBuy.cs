/*
 * Confirmation popup for buying a card level-up at the shown price. Cancel closes it, while OK
 * runs the stored delegate without closing.
 */
using UnityEngine;

public class PopupCardLevelUpBuy : MonoBehaviour
{
    public UILabel Label_Price;

    private PopupEvent.ButtonDelegate myDelegate;


    public void SetUI(string price, PopupEvent.ButtonDelegate buttonDelegate)
    {
        Label_Price.text = price;

        myDelegate = buttonDelegate;
    }

    public void OnClick_Cancel()
    {
        PopupManager.Instance.ClosePopup();
    }

    public void OnClick_OK()
    {
        if (myDelegate != null)
        {
            myDelegate();
        }
    }
}
