/*
 * Shows each frame which deck a card icon belongs to, as a number label, with the sibling
 * "Sprite_Deck" visible only when the number is nonzero. A card in the deck being edited shows
 * that deck's index. A card recorded in that deck but no longer in it shows nothing. Any other
 * card shows its stored deck id, as does every card when no deck is being edited.
 */
using UnityEngine;

public class CardDeckIndex : MonoBehaviour 
{
    public CardIcon PairCardData;

    private UILabel m_DeckIndex;
    private GameObject m_Sprite_Deck;

    void Start()
    {
        m_DeckIndex = GetComponent<UILabel>();
        m_Sprite_Deck = Util.FindChildObject(gameObject.transform.parent.gameObject, "Sprite_Deck");
    }

    //카드쪽에서 쓰이는 함수
    void UpdateDeckIcon(byte deckIndex)
    {
        if (deckIndex != 0)
        {
            m_DeckIndex.text = deckIndex.ToString();
            if (m_Sprite_Deck.activeSelf == false) m_Sprite_Deck.SetActive(true);
        }
        else
        {
            m_DeckIndex.text = string.Empty;
            if (m_Sprite_Deck.activeSelf == true) m_Sprite_Deck.SetActive(false);
        }
    }

    void Update()
    {
        if (PairCardData.Data == null)
        {
            UpdateDeckIcon(0);
        }
        else
        {
            if (Singleton<CardDeckManager>.I.CurrDeck.data == null)
            {
                UpdateDeckIcon(PairCardData.Data.CardData.card_deck_id);
                return;
            }

            if(Singleton<CardDeckManager>.I.CurrDeck.HasCard(PairCardData.Data.CardData.id) == true)
            {
                UpdateDeckIcon((byte)Singleton<CardDeckManager>.I.CurrDeck.data.index);
                return;
            }

            // The card was removed from the deck being edited, so its stored deck id is out of
            // date and is hidden.
            if (Singleton<CardDeckManager>.I.CurrDeck.data.index == PairCardData.Data.CardData.card_deck_id)
            {
                UpdateDeckIcon(0);
            }
            else
            {
                UpdateDeckIcon(PairCardData.Data.CardData.card_deck_id);
            }
        }
    }
}
