/*
 * Runs the deck-setting tutorial the same way as the card tutorial: a step enum starting at 1, a
 * one-second gate kept by Update, and NextDeckState, which performs the current step, reports it
 * to TutorialMenuManager and advances. Steps that spotlight parts of the menu clone them from the
 * live deck-setting screen under MenuRoot into the UI child of the next step's
 * "TutorialDeckSetting_NN" panel. Later steps open talk popups whose callbacks re-enter
 * NextDeckState, add a fixed list of cards to the deck, and mark the tutorial as played in the
 * saved options. Start runs the inventory sort before the first step.
 */
using UnityEngine;

public class TutorialDeck : MonoBehaviour
{
	/// <summary>
	/// Values start at 1 to match panel names: COST (7) builds into "TutorialDeckSetting_08".
	/// </summary>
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
		// Calls the sort control's sort-type handler once, before any step reads the scroll list's
		// items by index.
		this.SetInventorySort();
	}
	
	/// <summary>
	/// The same gate as the other tutorial scripts: after each advance, taps are ignored until
	/// _delta reaches _nextStateTime seconds.
	/// </summary>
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
		// The four exempt states are exactly those entered from a talk popup's callback.
		// FILTER_TYPE_INFO leads to MARSH_DECK_SETTING_INFO, which leads to MARSH_AUTO_INFO;
		// DECK_AUTO leads to MARSH_DECK_SETTING_END; CLICK_DECK_SAVE leads to MARSH_BACK. The
		// callback can fire before the timer has run out.
		if (!this._isAllowedNextState && this._state != TutorialDeck.eTutorialDeckState.MARSH_DECK_SETTING_INFO && this._state != TutorialDeck.eTutorialDeckState.MARSH_AUTO_INFO && this._state != TutorialDeck.eTutorialDeckState.MARSH_DECK_SETTING_END && this._state != TutorialDeck.eTutorialDeckState.MARSH_BACK)
		{
			return;
		}
		switch (this._state)
		{
		// Steps with an empty case do nothing beyond the shared bookkeeping after the switch.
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
			GameObject menuRoot = GameObject.Find("MenuRoot");
			GameObject scrollList = Util.FindChildObject(menuRoot, "Panel_DeckSettingScrollList");
			GameObject cardPanel = Util.FindChildObject(scrollList, "CardPanel");
			// Clones the whole card scroll panel into the next step's UI. The copy's draggable
			// panel is given a fixed sorting order of 1203.
			GameObject cloneCardPanel = global::UnityEngine.Object.Instantiate(cardPanel) as GameObject;
			GameObject tutorialDeckSetting = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                 {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject uiObject = Util.FindChildObject(tutorialDeckSetting, "UI");
			cloneCardPanel.transform.parent = uiObject.transform;
			cloneCardPanel.transform.position = cardPanel.transform.position;
			// Copying the world position and then zeroing only local z keeps the x and y overlay
			// while flattening depth inside the new parent.
			cloneCardPanel.transform.localPosition = new Vector3(cloneCardPanel.transform.localPosition.x, cloneCardPanel.transform.localPosition.y, 0f);
			cloneCardPanel.transform.localScale = Vector3.one;
			cloneCardPanel.name = cardPanel.name;
			GameObject draggablePanel = Util.FindChildObject(cloneCardPanel, "UIDraggablePanel");
			draggablePanel.GetComponent<UIPanel>().sortingOrder = 1203;
			break;
		}
		case TutorialDeck.eTutorialDeckState.CARD_LIST:
		case TutorialDeck.eTutorialDeckState.REMOVE_DECK:
		case TutorialDeck.eTutorialDeckState.DRAG_DROP:
		{
			GameObject menuRoot = GameObject.Find("MenuRoot");
			GameObject scrollList = Util.FindChildObject(menuRoot, "Panel_DeckSettingScrollList");
			GameObject cardPanel = Util.FindChildObject(scrollList, "CardPanel");
			GameObject draggablePanel = Util.FindChildObject(cardPanel, "UIDraggablePanel");
			// Walks the first five items, "item index:0" to "item index:4". Drag scrolling on the
			// live items is switched off, except in DRAG_DROP, which leaves them draggable. Only
			// items whose card is a leader are cloned into the next step's panel.
			for (int i = 0; i < 5; i++)
			{
				GameObject item = Util.FindChildObject(draggablePanel, Util.StringFormat("item index:{0}", new object[]
				                                                                               {
					i
				}));
				if (this._state != TutorialDeck.eTutorialDeckState.DRAG_DROP)
				{
					(item.GetComponent<UIDragScrollView>() as Behaviour).enabled = false;
				}
				GameObject cardIconObject = Util.FindChildObject(item, "CardIcon");
				CardIcon cardIcon = cardIconObject.GetComponent<CardIcon>();
				if (cardIcon.Card_.IsLeader())
				{
					// The clone keeps the original's world x and y and the original's name, with
					// local z set to 0 and scale reset to one, matching the COST step.
					GameObject cloneItem = global::UnityEngine.Object.Instantiate(item) as GameObject;
					GameObject tutorialDeckSetting = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
					                                                                                  {
						"TutorialDeckSetting",
						(int)this._state + 1
					}));
					GameObject uiObject = Util.FindChildObject(tutorialDeckSetting, "UI");
					cloneItem.transform.parent = uiObject.transform;
					cloneItem.transform.position = item.transform.position;
					cloneItem.transform.localPosition = new Vector3(cloneItem.transform.localPosition.x, cloneItem.transform.localPosition.y, 0f);
					cloneItem.transform.localScale = Vector3.one;
					cloneItem.name = item.name;
				}
			}
			break;
		}
		case TutorialDeck.eTutorialDeckState.CLICK_ADD_CARD:
		{
			GameObject menuRoot = GameObject.Find("MenuRoot");
			GameObject scrollList = Util.FindChildObject(menuRoot, "Panel_DeckSettingScrollList");
			GameObject deckTable = Util.FindChildObject(scrollList, "DeckTable");
			GameObject detailPanel = Util.FindChildObject(deckTable, "DeckTableCardDetailPanel");
			GameObject menuButton = Util.FindChildObject(detailPanel, "MenuButton");
			// Copies the detail panel's menu button into the next panel so it shows above the
			// overlay. CLICK_REMOVE_CARD repeats this for the same button.
			GameObject cloneMenuButton = global::UnityEngine.Object.Instantiate(menuButton) as GameObject;
			GameObject tutorialDeckSetting = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                  {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject uiObject = Util.FindChildObject(tutorialDeckSetting, "UI");
			cloneMenuButton.transform.parent = uiObject.transform;
			cloneMenuButton.transform.position = menuButton.transform.position;
			cloneMenuButton.transform.localScale = Vector3.one;
			cloneMenuButton.name = menuButton.name;
			break;
		}
		case TutorialDeck.eTutorialDeckState.ADD_DECK:
		{
			GameObject menuRoot = GameObject.Find("MenuRoot");
			GameObject scrollList = Util.FindChildObject(menuRoot, "Panel_DeckSettingScrollList");
			GameObject deckTable = Util.FindChildObject(scrollList, "DeckTable");
			GameObject deckTableSelect = Util.FindChildObject(deckTable, "DeckTableSelect");
			GameObject heal = Util.FindChildObject(deckTableSelect, "Heal");
			GameObject healCard = Util.FindChildObject(heal, "Card_1");
			// The first Heal card of the deck table is copied with its original scale rather than
			// Vector3.one. After overlaying its world position, its local z is set to -20.
			GameObject cloneHealCard = global::UnityEngine.Object.Instantiate(healCard) as GameObject;
			GameObject tutorialDeckSetting = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                  {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject uiObject = Util.FindChildObject(tutorialDeckSetting, "UI");
			cloneHealCard.transform.parent = uiObject.transform;
			cloneHealCard.transform.position = healCard.transform.position;
			cloneHealCard.transform.localPosition = new Vector3(cloneHealCard.transform.localPosition.x, cloneHealCard.transform.localPosition.y, -20f);
			cloneHealCard.transform.localScale = healCard.transform.localScale;
			cloneHealCard.name = healCard.name;
			break;
		}
		case TutorialDeck.eTutorialDeckState.CLICK_REMOVE_CARD:
		{
			GameObject menuRoot = GameObject.Find("MenuRoot");
			GameObject scrollList = Util.FindChildObject(menuRoot, "Panel_DeckSettingScrollList");
			GameObject deckTable = Util.FindChildObject(scrollList, "DeckTable");
			GameObject detailPanel = Util.FindChildObject(deckTable, "DeckTableCardDetailPanel");
			GameObject menuButton = Util.FindChildObject(detailPanel, "MenuButton");
			GameObject cloneMenuButton = global::UnityEngine.Object.Instantiate(menuButton) as GameObject;
			GameObject tutorialDeckSetting = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                  {
				"TutorialDeckSetting",
				(int)this._state + 1
			}));
			GameObject uiObject = Util.FindChildObject(tutorialDeckSetting, "UI");
			cloneMenuButton.transform.parent = uiObject.transform;
			cloneMenuButton.transform.position = menuButton.transform.position;
			cloneMenuButton.transform.localScale = Vector3.one;
			cloneMenuButton.name = menuButton.name;
			break;
		}
		case TutorialDeck.eTutorialDeckState.CLICK_DRAG_DROP:
			break;
		case TutorialDeck.eTutorialDeckState.FILTER_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.FILTER_GRADE_INFO:
			break;
		case TutorialDeck.eTutorialDeckState.FILTER_TYPE_INFO:
			// Closes the current popup before opening the next talk. The talk's callback re-enters
			// NextDeckState, which is why the following state is exempt from the timer.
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
			// Each id is looked up in the inventory map and passed to AddCardDeck in list order.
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
			// Fires the deck-setting completion event, sets m_isPlayedTutorialDeck, and calls Save
			// on the options.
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
		// Reports the finished step by its number before the increment, then advances and closes
		// the timer gate.
		DontDestroy<TutorialMenuManager>.instance.SetPrevNextGameObject((int)this._state, base.gameObject, "TutorialDeckSetting");
		this._state++;
		this._isAllowedNextState = false;
		this._delta = 0f;
	}
	
	/// <summary>
	/// Targets the panel for the current _state, which is the one the previous NextDeckState call
	/// built, because its +1 became the new state. Returns early if the UI is already hidden.
	/// </summary>
	public void DisableUI()
	{
		GameObject tutorialDeckSetting = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
		                                                                                {
			"TutorialDeckSetting",
			(int)this._state
		}));
		GameObject uiObject = Util.FindChildObject(tutorialDeckSetting, "UI");
		if (!uiObject.activeSelf)
		{
			return;
		}
		uiObject.SetActive(false);
	}
	
	/// <summary>
	/// Works on the same panel as DisableUI and activates its Cover only if it is inactive.
	/// </summary>
	public void EnableCover()
	{
		GameObject tutorialDeckSetting = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
		                                                                                {
			"TutorialDeckSetting",
			(int)this._state
		}));
		GameObject cover = Util.FindChildObject(tutorialDeckSetting, "Cover");
		if (cover.activeSelf)
		{
			return;
		}
		cover.SetActive(true);
	}
	
	/// <summary>
	/// Finds the Sort object in the deck-setting scroll list and invokes its DeckSort sort-type
	/// handler, as if the sort button were clicked.
	/// </summary>
	private void SetInventorySort()
	{
		GameObject menuRoot = GameObject.Find("MenuRoot");
		GameObject scrollList = Util.FindChildObject(menuRoot, "Panel_DeckSettingScrollList");
		GameObject sort = Util.FindChildObject(scrollList, "Sort");
		DeckSort deckSort = sort.GetComponent<DeckSort>();
		deckSort.OnClickSortType();
	}
}
