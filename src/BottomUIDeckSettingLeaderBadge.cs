/*
 * Shows the attached sprite only while the selected deck is the main deck, rechecked every frame
 * so it follows selection and leader changes.
 */
using UnityEngine;

public class BottomUIDeckSettingLeaderBadge : MonoBehaviour
{
	UISprite m_Sprite;
	
	void Awake()
	{
		m_Sprite = GetComponent<UISprite>();
	}
	
	void Update()
	{
		if( Singleton<CardDeckManager>.Instance.GetMainDeckId() == Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData.DeckIndex )
		{
			m_Sprite.enabled = true;
		}
		else
		{
			m_Sprite.enabled = false;
		}
	}
}
