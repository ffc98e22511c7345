/*
 * Shows the selected deck's index in the attached label, rewritten every frame so it follows deck
 * switches.
 */
using UnityEngine;

public class BottomUIDeckSettingDeckIndex : MonoBehaviour
{
	UILabel m_Label;

	void Awake()
	{
		m_Label = GetComponent<UILabel>();
	}

	void Update()
	{
		m_Label.text = Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData.DeckIndex.ToString();
	}
}
