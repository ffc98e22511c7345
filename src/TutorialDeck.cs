using UnityEngine;

/// <summary>
/// Deck-setting tutorial. It works the same way as TutorialCard, with step objects named
/// "TutorialDeckSetting_NN".
/// </summary>
public class TutorialDeck : MonoBehaviour
{
	public enum eTutorialDeckState
	{
		DECK_SETTING_INFO = 1,
		LEADER_INFO,
		ATTACK_INFO,
		DEFENCE_INFO,
		SUB_INFO_1,
		DECK_TABLE_INFO,
		COST,
		CARD_LIST,
		CLICK_ADD_CARD,
		ADD_DECK,
		CLICK_REMOVE_CARD,
		REMOVE_DECK,
		DRAG_DROP,
		CLICK_DRAG_DROP,
		FILTER_INFO,
		FILTER_GRADE_INFO,
		FILTER_TYPE_INFO,
		MARSH_DECK_SETTING_INFO,
		MARSH_AUTO_INFO,
		DECK_AUTO,
		MARSH_DECK_SETTING_END,
		CLICK_LEADER_DECK,
		CLICK_DECK_SAVE,
		MARSH_BACK,
		CLICK_BACK
	}
	
	public TutorialDeck.eTutorialDeckState _state;
	
	public bool _isAllowedNextState;
	
	public bool m_isRemove;
	
	public float _delta;
	
	public float _nextStateTime = 1f;
	
	private void Start()
	{
		this._state = TutorialDeck.eTutorialDeckState.DECK_SETTING_INFO;
		// Runs the sort once at start, which lets the step highlights find the cards at "item
		// index:0..4".
		this.SetInventorySort();
	}
	
	private void Update()
	{
		if (this._isAllowedNextState)
		{
			return;
		}
		this._delta += Time.deltaTime;
		if (this._delta >= this._nextStateTime)
		{
			this._delta = 0f;
			this._isAllowedNextState = true;
		}
	}
	
	public void NextDeckState()
	{
		// The MARSH_* steps are advanced by dialogue callbacks and skip the delay. All other steps
		// must wait _nextStateTime.
		if (!this._isAllowedNextState && this._state != TutorialDeck.eTutorialDeckState.MARSH_DECK_SETTING_INFO && this._state != TutorialDeck.eTutorialDeckState.MARSH_AUTO_INFO && this._state != TutorialDeck.eTutorialDeckState.MARSH_DECK_SETTING_END && this._state != TutorialDeck.eTutorialDeckState.MARSH_BACK)
		{
			return;
		}
		switch (this._state)
		{
		case TutorialDeck.eTutorialDeckState.DECK_SETTING_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.LEADER_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.ATTACK_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.DEFENCE_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.SUB_INFO_1:
			break;
		case TutorialDeck.eTutorialDeckState.DECK_TABLE_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.COST:
		{
			GameObject gameObject = GameObject.Find("MenuRoot");
			GameObject gameObject2 = Util.FindChildObject(gameObject, "Panel_DeckSettingScrollList");
			GameObject gameObject3 = Util.FindChildObject(gameObject2, "CardPanel");
			GameObject gameObject4 = global::UnityEngine.Object.Instantiate(gameObject3) as GameObject;
			GameObject gameObject6 = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                 {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject gameObject5 = Util.FindChildObject(gameObject6, "UI");
			gameObject4.transform.parent = gameObject5.transform;
			gameObject4.transform.position = gameObject3.transform.position;
			// Z is set to 0 so the copy sits in the UI layer's plane rather than keeping the
			// world-space depth of the source.
			gameObject4.transform.localPosition = new Vector3(gameObject4.transform.localPosition.x, gameObject4.transform.localPosition.y, 0f);
			gameObject4.transform.localScale = Vector3.one;
			gameObject4.name = gameObject3.name;
			GameObject gameObject7 = Util.FindChildObject(gameObject4, "UIDraggablePanel");
			// Raises the copied list's panel order so it draws above the tutorial cover.
			gameObject7.GetComponent<UIPanel>().sortingOrder = 1203;
			break;
		}
		case TutorialDeck.eTutorialDeckState.CARD_LIST:
		case TutorialDeck.eTutorialDeckState.REMOVE_DECK:
		case TutorialDeck.eTutorialDeckState.DRAG_DROP:
		{
			GameObject gameObject8 = GameObject.Find("MenuRoot");
			GameObject gameObject9 = Util.FindChildObject(gameObject8, "Panel_DeckSettingScrollList");
			GameObject gameObject10 = Util.FindChildObject(gameObject9, "CardPanel");
			GameObject gameObject11 = Util.FindChildObject(gameObject10, "UIDraggablePanel");
			// Scans the first five list items. Leader cards are cloned into the highlight layer.
			// Scrolling is turned off on the real items, except in DRAG_DROP, where the player has
			// to drag.
			for (int i = 0; i < 5; i++)
			{
				GameObject gameObject12 = Util.FindChildObject(gameObject11, Util.StringFormat("item index:{0}", new object[]
				                                                                               {
					i
				}));
				if (this._state != TutorialDeck.eTutorialDeckState.DRAG_DROP)
				{
					(gameObject12.GetComponent<UIDragScrollView>() as Behaviour).enabled = false;
				}
				GameObject gameObject13 = Util.FindChildObject(gameObject12, "CardIcon");
				CardIcon component = gameObject13.GetComponent<CardIcon>();
				if (component.Card_.IsLeader())
				{
					GameObject gameObject14 = global::UnityEngine.Object.Instantiate(gameObject12) as GameObject;
					GameObject gameObject16 = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
					                                                                                  {
						"TutorialDeckSetting",
						(int)this._state + 1
					}));
					GameObject gameObject15 = Util.FindChildObject(gameObject16, "UI");
					gameObject14.transform.parent = gameObject15.transform;
					gameObject14.transform.position = gameObject12.transform.position;
					gameObject14.transform.localPosition = new Vector3(gameObject14.transform.localPosition.x, gameObject14.transform.localPosition.y, 0f);
					gameObject14.transform.localScale = Vector3.one;
					gameObject14.name = gameObject12.name;
				}
			}
			break;
		}
		case TutorialDeck.eTutorialDeckState.CLICK_ADD_CARD:
		{
			GameObject gameObject17 = GameObject.Find("MenuRoot");
			GameObject gameObject18 = Util.FindChildObject(gameObject17, "Panel_DeckSettingScrollList");
			GameObject gameObject19 = Util.FindChildObject(gameObject18, "DeckTable");
			GameObject gameObject20 = Util.FindChildObject(gameObject19, "DeckTableCardDetailPanel");
			GameObject gameObject21 = Util.FindChildObject(gameObject20, "MenuButton");
			GameObject gameObject22 = global::UnityEngine.Object.Instantiate(gameObject21) as GameObject;
			GameObject gameObject24 = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                  {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject gameObject23 = Util.FindChildObject(gameObject24, "UI");
			gameObject22.transform.parent = gameObject23.transform;
			gameObject22.transform.position = gameObject21.transform.position;
			gameObject22.transform.localScale = Vector3.one;
			gameObject22.name = gameObject21.name;
			break;
		}
		case TutorialDeck.eTutorialDeckState.ADD_DECK:
		{
			GameObject gameObject25 = GameObject.Find("MenuRoot");
			GameObject gameObject26 = Util.FindChildObject(gameObject25, "Panel_DeckSettingScrollList");
			GameObject gameObject27 = Util.FindChildObject(gameObject26, "DeckTable");
			GameObject gameObject28 = Util.FindChildObject(gameObject27, "DeckTableSelect");
			GameObject gameObject29 = Util.FindChildObject(gameObject28, "Heal");
			GameObject gameObject30 = Util.FindChildObject(gameObject29, "Card_1");
			GameObject gameObject31 = global::UnityEngine.Object.Instantiate(gameObject30) as GameObject;
			GameObject gameObject33 = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                  {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject gameObject32 = Util.FindChildObject(gameObject33, "UI");
			gameObject31.transform.parent = gameObject32.transform;
			gameObject31.transform.position = gameObject30.transform.position;
			// A local Z of -20 puts the copied deck slot in front of the other UI pieces in this
			// layer.
			gameObject31.transform.localPosition = new Vector3(gameObject31.transform.localPosition.x, gameObject31.transform.localPosition.y, -20f);
			gameObject31.transform.localScale = gameObject30.transform.localScale;
			gameObject31.name = gameObject30.name;
			break;
		}
		case TutorialDeck.eTutorialDeckState.CLICK_REMOVE_CARD:
		{
			GameObject gameObject34 = GameObject.Find("MenuRoot");
			GameObject gameObject35 = Util.FindChildObject(gameObject34, "Panel_DeckSettingScrollList");
			GameObject gameObject36 = Util.FindChildObject(gameObject35, "DeckTable");
			GameObject gameObject37 = Util.FindChildObject(gameObject36, "DeckTableCardDetailPanel");
			GameObject gameObject38 = Util.FindChildObject(gameObject37, "MenuButton");
			GameObject gameObject39 = global::UnityEngine.Object.Instantiate(gameObject38) as GameObject;
			GameObject gameObject41 = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                  {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject gameObject40 = Util.FindChildObject(gameObject41, "UI");
			gameObject39.transform.parent = gameObject40.transform;
			gameObject39.transform.position = gameObject38.transform.position;
			gameObject39.transform.localScale = Vector3.one;
			gameObject39.name = gameObject38.name;
			break;
		}
		case TutorialDeck.eTutorialDeckState.CLICK_DRAG_DROP:
			break;
		case TutorialDeck.eTutorialDeckState.FILTER_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.FILTER_GRADE_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.FILTER_TYPE_INFO:
			DontDestroy<PopupManager>.instance.ClosePopup();
			DontDestroy<PopupManager>.instance.OpenTalk(new string[]
			                                            {
														Singleton<DesignText>.instance.GetText(738u)
			}, delegate
			                                            {
														this.NextDeckState();
			});
			break;
		case TutorialDeck.eTutorialDeckState.MARSH_DECK_SETTING_INFO:
			DontDestroy<PopupManager>.instance.ClosePopup();
			DontDestroy<PopupManager>.instance.OpenTalk(new string[]
			                                            {
														Singleton<DesignText>.instance.GetText(739u)
			}, delegate
			                                            {
														this.NextDeckState();
			});
			break;
		case TutorialDeck.eTutorialDeckState.MARSH_AUTO_INFO:
		{
			DontDestroy<PopupManager>.instance.ClosePopup();
			// These are fixed inventory keys added to the deck by the auto step. The indexer
			// throws if a key is missing from the inventory. 200049 is listed twice, so it is
			// added twice.
			uint[] array = new uint[]
			{
				100000u,
				200043u,
				200432u,
				200046u,
				200049u,
				200133u,
				200117u,
				200135u,
				200049u,
				200431u
			};
			for (int j = 0; j < array.Length; j++)
			{
				Card card = Singleton<CardInventoryManager>.instance._mapCardInventory[array[j]];
				Singleton<CardDeckSettingManager>.instance._cardDeckManager.AddCardDeck(card, true);
			}
			break;
		}
		case TutorialDeck.eTutorialDeckState.DECK_AUTO:
			DontDestroy<PopupManager>.instance.ClosePopup();
			DontDestroy<PopupManager>.instance.OpenTalk(new string[]
			                                            {
														Singleton<DesignText>.instance.GetText(740u)
			}, delegate
			                                            {
														this.NextDeckState();
			});
			break;
		case TutorialDeck.eTutorialDeckState.MARSH_DECK_SETTING_END:
			DontDestroy<PopupManager>.instance.ClosePopup();
			break;
		case TutorialDeck.eTutorialDeckState.CLICK_LEADER_DECK:
			// Completion is recorded and saved at this step, before the remaining save and back
			// steps. Leaving the tutorial afterward still counts it as done.
			DontDestroy<KochavaManager>.instance.FireEvent(KochavaManager.eEvent.Tutorial_End_DeckSetting, "Tutorial_End_DeckSetting");
			Singleton<Option>.instance.m_isPlayedTutorialDeck = true;
			Singleton<Option>.instance.Save();
			break;
		case TutorialDeck.eTutorialDeckState.CLICK_DECK_SAVE:
			DontDestroy<PopupManager>.instance.ClosePopup();
			DontDestroy<PopupManager>.instance.OpenTalk(new string[]
			                                            {
														Singleton<DesignText>.instance.GetText(743u)
			}, delegate
			                                            {
														this.NextDeckState();
			});
			break;
		case TutorialDeck.eTutorialDeckState.MARSH_BACK:
			DontDestroy<PopupManager>.instance.ClosePopup();
			break;
		case TutorialDeck.eTutorialDeckState.CLICK_BACK:
			break;
		}
		// Passes the state before it is incremented, the same as in TutorialCard.
		DontDestroy<TutorialMenuManager>.instance.SetPrevNextGameObject((int)this._state, base.gameObject, "TutorialDeckSetting");
		this._state++;
		this._isAllowedNextState = false;
		this._delta = 0f;
	}
	
	/// <summary>
	/// Hides the current step's "UI" layer. It does nothing if the layer is already hidden.
	/// </summary>
	public void DisableUI()
	{
		GameObject gameObject = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
		                                                                                {
			"TutorialDeckSetting",
			(int)this._state
		}));
		GameObject gameObject2 = Util.FindChildObject(gameObject, "UI");
		if (!gameObject2.activeSelf)
		{
			return;
		}
		gameObject2.SetActive(false);
	}
	
	public void EnableCover()
	{
		GameObject gameObject = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
		                                                                                {
			"TutorialDeckSetting",
			(int)this._state
		}));
		GameObject gameObject2 = Util.FindChildObject(gameObject, "Cover");
		if (gameObject2.activeSelf)
		{
			return;
		}
		gameObject2.SetActive(true);
	}
	
	/// <summary>
	/// Triggers the deck sort by simulating a click on the sort control.
	/// </summary>
	private void SetInventorySort()
	{
		GameObject gameObject = GameObject.Find("MenuRoot");
		GameObject gameObject2 = Util.FindChildObject(gameObject, "Panel_DeckSettingScrollList");
		GameObject gameObject3 = Util.FindChildObject(gameObject2, "Sort");
		DeckSort component = gameObject3.GetComponent<DeckSort>();
		component.OnClickSortType();
	}
}
