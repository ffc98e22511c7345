/*
 * Handles taps on the bottom deck slots. A tap first cancels focus in the card inventory if there
 * is any; otherwise it opens the chosen deck for editing or offers to buy the next slot.
 * ChangeDeck clones the deck, resets the deck-setting UI's filter, sort and card list, and
 * switches from deck select to deck edit. Saving sends the cloned deck to the server, and a frame
 * after the response the code shows a popup or advances the tutorial.
 */
using UnityEngine;
using System.Collections;

public class BottomDeckSlot : SingletonMonoBehaviour<BottomDeckSlot>
{
	public enum eState
	{
		Ready,

		LeaderDeckSelect,
	};

	/// <summary>
	/// Found lazily by FindComponent under the menu root's Panel_CardInventory.
	/// </summary>
	CardInventory CardInventory_;

	bool bTutorial = false;

	eState State_ = eState.Ready;
	public eState State
	{
		get { return State_; }
		set { State_ = value; }
	}

	protected override void OnAwake()
	{
	}

	void OnEnable()
	{
		State = eState.Ready;
	}
	
	void FindComponent()
	{
		if(CardInventory_ == null)
			CardInventory_ = Util.FindChildObject(DontDestroy<StateManager>.Instance.objRootMenu, "Panel_CardInventory").GetComponent<CardInventory>();
	}
	
	/// <summary>
	/// Returns true only when the inventory is active and in Focus, after cancelling that focus, so
	/// callers stop handling the tap.
	/// </summary>
	public bool TryCardInventoryCancelFocus()
	{
		FindComponent();
		if(CardInventory_.gameObject.activeSelf && CardInventory_.m_state == CardInventory.eState.Focus)
		{
			CardInventory_.CancelFocus();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only cancels inventory focus; a tap does nothing more.
	/// </summary>
	public void OnClick_NewDeckIcon()
	{
		if(TryCardInventoryCancelFocus())
			return;
	}

	void ChangeDeck(int DeckID)
	{
		Singleton<CardDeckManager>.Instance.cloneDeck.SetDeckClone(DeckID);

		Singleton<CardDeckSettingManager>.Instance.SetCardDeckSettingManager();
		
		Singleton<CardDeckSettingManager>.Instance.fillterUI.InitStartFillter(false);
		Singleton<CardDeckSettingManager>.Instance.InitFillterSortCardList();
		
		if(Singleton<CardDeckSettingManager>.Instance.goDeckSelect.activeSelf)
			Singleton<CardDeckSettingManager>.Instance.goDeckSelect.SetActive(false);
		if(!Singleton<CardDeckSettingManager>.Instance.goDeckEdit.activeSelf)
			Singleton<CardDeckSettingManager>.Instance.goDeckEdit.SetActive(true);
		
		// Sort and draggable panel are set up once per CardDeckSettingManager, guarded by
		// bInitSort.
		if(!Singleton<CardDeckSettingManager>.Instance.bInitSort)
		{
			Singleton<CardDeckSettingManager>.Instance.sortUI.InitStartSort();
			Singleton<CardDeckSettingManager>.Instance.cardListPanel.InitDraggablePanel();
			Singleton<CardDeckSettingManager>.Instance.bInitSort = true;
		}
		
		Singleton<CardDeckSettingManager>.Instance.deckCardList.AllCreateCardList(DeckID);

		bTutorial = false;
		
		DontDestroy<StateManager>.Instance.TopUIGoodsInfoSwitch(false);
	}

	/// <summary>
	/// Closes the deck tutorial panel and fires its finish event before opening the deck with that
	/// id.
	/// </summary>
	public void ChangeAfterDeck(int id)
	{
		// 덱 튜토리얼 종료
		UnityEngine.GameObject goUIRoot = UnityEngine.GameObject.Find("UI Root");
		UnityEngine.GameObject goTutorialUI = Util.FindChildObject(goUIRoot, "Panel_TutorialDeck");
		goTutorialUI.SetActive(false);
		DontDestroy<KochavaManager>.Instance.FireEvent(KochavaManager.eEvent.Deck_Tutorial_Finish, "Deck_Tutorial_Finish");
		
		ChangeDeck(id);
	}

	public void OnClick_DeckIcon(GameObject requestGO)
	{
		// Outside the tutorial a tap may only cancel inventory focus. During the tutorial it
		// advances the tutorial and the tap always goes on.
		if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == true)
		{
			if(TryCardInventoryCancelFocus())
				return;
		}
		else
		{
			DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
		}
		
		// Slot names carry a 1-based number, so "Deck_3" gives index 2. An index below the deck
		// count opens that deck; exactly the count is the first empty slot and offers expansion at
		// the Card_Deck_Add_CP cost; higher indexes do nothing.
		string[] splite = requestGO.name.Split('_');
		int deckIndex = int.Parse(splite[1]) - 1;
		if(deckIndex < Singleton<CardDeckManager>.Instance.Count())
		{
			DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1007, 1);
			DontDestroy<PopupManager>.Instance.OpenFadeIn();

			ChangeDeck(deckIndex);
		}
		else if(deckIndex == Singleton<CardDeckManager>.Instance.Count())
		{
			int needCP = Singleton<DesignCommonValue>.Instance.GetValue(Common.ECommonValue.Card_Deck_Add_CP);
			DontDestroy<PopupManager>.Instance.OpenExtendDeck(needCP.ToString());
		}
	}

	/// <summary>
	/// Same flow as OnClick_DeckIcon for slot 0, but it checks inventory focus whether or not the
	/// tutorial has been played.
	/// </summary>
	public void OnClick_FirstDeck()
	{
		int deckIndex = 0;

		if(TryCardInventoryCancelFocus())
			return;

		if(deckIndex < Singleton<CardDeckManager>.Instance.Count())
		{
			DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(1007, 1);
			DontDestroy<PopupManager>.Instance.OpenFadeIn();

			ChangeDeck(deckIndex);
		}
		else if(deckIndex == Singleton<CardDeckManager>.Instance.Count())
		{
			int needCP = Singleton<DesignCommonValue>.Instance.GetValue(Common.ECommonValue.Card_Deck_Add_CP);
			DontDestroy<PopupManager>.Instance.OpenExtendDeck(needCP.ToString());
		}
	}

	void ReqSetCardDeck()
	{
		DontDestroy<SendPacket>.Instance.ReqSetCardDeck(Singleton<CardDeckManager>.Instance.cloneDeck.deckData, OnResSetCardDeck);
	}

	bool OnResSetCardDeck(object result)
	{
		StartCoroutine(SaveComplete());
		return true;
	}

	/// <summary>
	/// Waits one frame before acting on the save result.
	/// </summary>
	IEnumerator SaveComplete()
	{
		yield return null;
		bTutorial = true;

		if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == true)
		{
			DontDestroy<PopupManager>.Instance.OpenPopupDefault( 149, 156 );
		}
		else
		{
			DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
		}
	}

	public void ApplyIcon()
	{
		BottomDeckSlotGrid bottomDeckSlotGrid = Util.FindChildObject(gameObject, "UIGrid").GetComponent<BottomDeckSlotGrid>();
		bottomDeckSlotGrid.ApplyIcon();
	}
}
