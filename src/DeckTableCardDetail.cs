/*
 * Shows an enlarged view of one card in the deck editor and lets a click add that card to the deck
 * or remove it. CardDeckSettingManager's isEdited flag picks both the prompt text and the action.
 */
using System;
using UnityEngine;

public class DeckTableCardDetail : MonoBehaviour
{
	private GameObject mCardDetail;

	private GameObject msg;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetCardDetail(Card card)
	{
		this.mCardDetail = Util.FindChildObject(base.gameObject, "CardDetail");
		// Children are removed from the last index down and immediately, so indices stay valid and
		// the old content is gone before CardInfo fills the view again.
		for (int i = this.mCardDetail.transform.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Object.DestroyImmediate(this.mCardDetail.transform.GetChild(i).gameObject);
		}
		// The view sits at the origin at unit scale while CardInfo fills it, and only then gets
		// its display pose: raised 100 units, scaled threefold, with this object moved to z -15.
		this.mCardDetail.transform.localPosition = Vector3.zero;
		this.mCardDetail.transform.localScale = Vector3.one;
		base.gameObject.transform.localPosition = Vector3.zero;
		if (this.mCardDetail != null && card != null)
		{
			this.mCardDetail.transform.GetComponent<CardInfo>().SetCardInfo(null, card);
		}
		this.mCardDetail.transform.localPosition = new Vector3(0f, 100f, -1f);
		this.mCardDetail.transform.localScale = new Vector3(3f, 3f, 3f);
		base.gameObject.transform.localPosition = new Vector3(0f, 0f, -15f);
		Util.FindChildObject(this.mCardDetail, "Skill").SetActive(true);
		// The skill text is built for the card's current level.
		Util.FindChildObject(this.mCardDetail, "Label_Skill").GetComponent<UILabel>().text = card.GetSkillText(card.GetLevel());
		this.msg = Util.FindChildObject(base.gameObject, "Label");
		if (Singleton<CardDeckSettingManager>.Instance.isEdited)
		{
			this.msg.GetComponent<UILabel>().text = Singleton<DesignText>.Instance.GetText(0x91);
		}
		else
		{
			this.msg.GetComponent<UILabel>().text = Singleton<DesignText>.Instance.GetText(0x90);
		}
	}

	public void OnClickCardDetail()
	{
		// Same branch as the prompt in SetCardDetail: isEdited adds selectCard to the deck,
		// otherwise it is removed.
		if (Singleton<CardDeckSettingManager>.Instance.isEdited)
		{
			Singleton<CardDeckSettingManager>.Instance.cardDeckController.AddCardDeck(Singleton<CardDeckSettingManager>.Instance.selectCard, false);
		}
		else
		{
			Singleton<CardDeckSettingManager>.Instance.cardDeckController.DelCardDeck(Singleton<CardDeckSettingManager>.Instance.selectCard, false);
		}
		// While the card-game tutorial is unplayed and its deck step is the add or remove step,
		// the tutorial UI is disabled after the deck change.
		if (!Singleton<Option>.Instance.m_isPlayedTutorialTCG && (DontDestroy<TutorialMenuManager>.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.ADD_DECK || DontDestroy<TutorialMenuManager>.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.REMOVE_DECK))
		{
			DontDestroy<TutorialMenuManager>.Instance.DisableUI();
		}
	}
}
