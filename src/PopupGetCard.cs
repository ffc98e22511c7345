/*
 * Shows a popup that reveals reward cards one at a time. A static SetCardList overload fills a
 * list shared by every instance from reward packs or gift box entries and returns how many cards
 * it kept, and OnEnable resets the step counter and finished flag. Animation callbacks drive the
 * sequence: OnFinish_AllLight shows the first card, and each OnFinish_GetCard schedules NextStep
 * one second later. NextStep spawns the next card until the list runs out, then sets the finished
 * flag and shows the button. OnClick_Close does nothing until that flag is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PopupGetCard : MonoBehaviour {
    // 오브젝트
    public GameObject m_cardItemObj;

    public Transform m_cardItemTrans;

    public GameObject m_allLight;

    public GameObject m_allLightEffect;

    public GameObject m_getCardBtn;

    public GameObject m_downEffect;

    GameObject m_cardItem;

    // 변수
    int m_step;

    bool m_isFinished;

    /// <summary>
    /// Static, so it has to be filled through SetCardList before the popup is enabled, and each
    /// SetCardList call clears whatever the last one left.
    /// </summary>
    static List<Card> m_cardList = new List<Card>();

    static public int SetCardList(List<Common.RewardPack> list)
    {
        m_cardList.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            // Packs whose card_id is 0 or less hold no card and are skipped, so the count returned
            // can be smaller than list.Count; three packs with one card among them return 1.
            if (list[i].cardTable.card_id > 0)
            {
                Card card = new Card();
                card.SetTableData(list[i].cardTable);
                m_cardList.Add(card);
            }
        }

        return m_cardList.Count;
    }

    static public int SetCardList(List<account.tbl_gift_box> list)
    {
        m_cardList.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            // Only entries with gift_type 0 become cards; all other gift types are left out of the
            // count.
            if (list[i].gift_type == 0)
            {
                Card card = new Card();
                card.SetTableData(list[i].card);
                m_cardList.Add(card);
            }
        }

        return m_cardList.Count;
    }

    void OnEnable()
    {
        m_allLight.SetActive(true);
        m_allLightEffect.SetActive(false);
        m_step = 0;
        m_isFinished = false;
    }

    void InstantiateCard(Card card)
    {
        // Only one card item exists at a time, and each new card replaces and destroys the one
        // before it.
        if (m_cardItem != null)
            Destroy(m_cardItem);

        m_cardItem = Instantiate(m_cardItemObj) as GameObject;
        CardIcon cardIcon = m_cardItem.GetComponent<CardIcon>();

        if (card != null)
            cardIcon.SetCardInfo(card, true, false);

        m_cardItem.transform.parent = m_cardItemTrans;
        Util.InitTransform(m_cardItem.transform);

        if (card != null)
            Util.FindChildObject(m_cardItem, "Model").transform.localScale = Vector3.one * 640.0f;

        // The down effect shows only for cards above level 1 and is hidden again for the next card
        // otherwise.
        if (card != null && card.CardData.level > 1)
            m_downEffect.SetActive(true);
        else
            m_downEffect.SetActive(false);

    }

    void NextStep()
    {
        if (m_step < m_cardList.Count)
        {
            DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(2002 /*UI_Reward.wav*/);
            InstantiateCard(m_cardList[m_step]);
            // Switching the effect off and then on makes it go through activation again for every
            // card, even when it is already active.
            m_allLightEffect.SetActive(false);
            m_allLightEffect.SetActive(true);
            m_step++;
        }
        else
        {
            // Once m_step equals the list size, for example after the third of three cards, the
            // next call ends the sequence instead of showing a card.
            m_isFinished = true;
            m_getCardBtn.SetActive(true);
        }
    }

    public void OnFinish_AllLight()
    {
        NextStep();
        m_allLight.SetActive(false);
    }

    public void OnFinish_GetCard()
    {
        // Invoke finds the method by its string name, so renaming NextStep means changing this
        // string too.
        Invoke("NextStep", 1f);
    }

    // 버튼 이벤트
    public void OnClick_Close()
    {
        if (m_isFinished == true)
        {
            DontDestroy<PopupManager>.Instance.ClosePopup();

            if (!Singleton<Option>.Instance.m_isPlayedTutorialTCG)
                DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
        }
    }
}
