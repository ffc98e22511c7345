using UnityEngine;

// 덱 확장 팝업
public class PopupExtendDeck : MonoBehaviour
{
    public UILabel Label_Price;

    public void SetPriceLabel(string price)
    {
        Label_Price.text = price;
    }

    public void OnClick_Buy()
    {
        // 공통 재화 정보
        int unLockPrice = DesignCommonValue.Instance.GetValue(Common.ECommonValue.Card_Deck_Add_CP);
        // CP and bonus CP are added together and cast to long before the comparison. When the sum
        // is short, an error popup opens and no request is sent.
        if ((long)(Global.Instance.AccountInfo.info.cp + Global.Instance.AccountInfo.info.bonus_cp) < unLockPrice)
        {
            PopupManager.Instance.OpenPopupDefault(226u, 230u, null, "Popup_00005");
            return;
        }

        ReqPurchaseCardDeck();
    }

    public void OnClick_Close()
    {
        PopupManager.Instance.ClosePopup();
    }

    #region [9114 카드 덱 구입]
    private void ReqPurchaseCardDeck()
    {
        SendPacket.Instance.ReqPurchaseCardDeck(OnResPurchaseCardDeck);
    }

    /// <summary>
    /// Closes only after the server reply has extended the local slots.
    /// </summary>
    private bool OnResPurchaseCardDeck(object msg)
    {
        var _deck = (account.tbl_card_deck)msg;
        CardDeckManager.Instance.ExtendSlot(_deck);

        PopupManager.Instance.ClosePopup();

        return true;
    }
    #endregion
}
