/*
 * Shows or hides a dark cover over a card icon every frame, marking cards that cannot go into the
 * deck being edited. The cover is hidden when there is no card or no current deck. During the
 * tutorial's add-card step only leaders are uncovered; otherwise a card is uncovered only when the
 * HUD's equip check returns SUCCESS.
 */
using UnityEngine;

public class CardBlackCover : MonoBehaviour
{
    public CardIcon BaseCard;

    private UISprite m_Cover;

    //카드쪽에서 쓰이는 함수
    public void UpdateEnable()
    {
        // Fetched on first use, so the method also works when a caller outside Update runs it.
        if(null == m_Cover)
            m_Cover = GetComponent<UISprite>();

        if (BaseCard.Data == null)
        {
            m_Cover.enabled = false;
            return;
        }

        if(Singleton<CardDeckManager>.I.CurrDeck.data == null)
        {
            m_Cover.enabled = false;
            return;
        }

        // Returns early without touching the cover, so it keeps its previous state while the
        // setting manager or HUD is missing.
        if (Singleton<CardDeckSettingManager>.I == null || Singleton<CardDeckSettingManager>.I.hud == null)
            return;

        if (!Singleton<Option>.I.m_isPlayedTutorialTCG && TutorialMenuManager.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.CLICK_ADD_CARD)
        {
            if (BaseCard.Data.IsLeader() == true)
            {
                m_Cover.enabled = false;
            }
            else
            {
                m_Cover.enabled = true;
            }
        }
        else
        {
            if (Singleton<CardDeckSettingManager>.I.hud.IsCanDeckEquip(BaseCard.Data) == CardDeckSettingHUD.eDeckEquipResult.SUCCESS)
            {
                m_Cover.enabled = false;
            }
            else
            {
                m_Cover.enabled = true;
            }
        }
    }

    void Update()
    {
        UpdateEnable();
    }
}
