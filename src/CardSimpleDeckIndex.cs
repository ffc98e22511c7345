/*
 * Each frame, shows the deck number and deck icon for the card held by a CardIconSimple. The deck
 * being edited takes precedence over the card's saved deck id. A value of 0 means no deck, which
 * clears the text and hides the icon.
 */
using UnityEngine;

public class CardSimpleDeckIndex : MonoBehaviour
{
	public CardIconSimple _CardIcon;
	UILabel m_Label;
	GameObject m_IconObject;

	/// <summary>
	/// The label is taken from this object, and the icon is the "Sprite_Deck" child of the parent.
	/// </summary>
	void Start ()
    {
        m_Label = GetComponent<UILabel>();
        m_IconObject = Util.FindChildObject(transform.parent.gameObject, "Sprite_Deck");
	}

    /// <summary>
    /// The activeSelf checks mean SetActive is only called when visibility actually changes.
    /// </summary>
    void UpdateDeckIcon(byte DeckIndex)
    {
        if (DeckIndex == 0)
        {
            m_Label.text = string.Empty;
            if (m_IconObject.activeSelf == true)
                m_IconObject.SetActive(false);
        }
        else
        {
            m_Label.text = DeckIndex.ToString();
            if (m_IconObject.activeSelf == false)
                m_IconObject.SetActive(true);
        }
    }
	
	/// <summary>
	/// With no deck being edited, the saved deck id is shown. If the edited deck holds the card,
	/// that deck's index is shown. A card saved in the edited deck but now removed from it shows
	/// nothing. For example, when editing deck 2, a removed deck-2 card is blank and a deck-3 card
	/// shows "3".
	/// </summary>
	void Update ()
    {
        if (_CardIcon.Card_ == null)
        {
            UpdateDeckIcon(0);
            return;
        }

        if (CardDeckManager.Instance._EditCardDeck.CardDeckData == null)
        {
            UpdateDeckIcon(_CardIcon.Card_._Card.card_deck_id);
        }
        else if (CardDeckManager.Instance._EditCardDeck.HasCard(_CardIcon.Card_._Card.PrimaryID))
        {
            this.UpdateDeckIcon(CardDeckManager.Instance._EditCardDeck.CardDeckData._DeckIndex);
        }
        else if (CardDeckManager.Instance._EditCardDeck.CardDeckData._DeckIndex == _CardIcon.Card_._Card.card_deck_id)
        {
            this.UpdateDeckIcon(0);
        }
        else
        {
            this.UpdateDeckIcon(_CardIcon.Card_._Card.card_deck_id);
        }
	}
}
