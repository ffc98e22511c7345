/*
 * Drives the card-menu tutorial as a numbered sequence of steps. Each call to NextCardState
 * performs the current step's action, reports that step to TutorialMenuManager and advances _state
 * by one. Most steps copy live menu objects (the first inventory item, the CardInfo view and its
 * fields) into the child panel named for the next step, so the overlay shows them over the real
 * screen. Update keeps a one-second pause between advances, except on steps entered from a talk
 * popup's callback. DisableUI and EnableCover act on the panel of the current step, after
 * NextCardState has advanced to it.
 */
using UnityEngine;

public class TutorialCard : MonoBehaviour
{
	/// <summary>
	/// Values start at 1 so that each value, written with two digits, matches a child panel name:
	/// CLICK_CARD (6) corresponds to "TutorialCard_06".
	/// </summary>
	public enum eTutorialCardState
	{
		CARD_INFO = 1,
		CLICK_MENU_CARD,
		CARD_INVENTORY_INFO,
		CARD_RANK,
		CLICK_CARD_A_RANK,
		CLICK_CARD,
		CARD_INFO_NAME,
		CARD_INFO_COST,
		CARD_INFO_RANK,
		CARD_INFO_VALUE,
		CARD_INFO_HP,
		CARD_INFO_TYPE,
		CARD_INFO_SKILL,
		CARD_INFO_LEVEL,
		CARD_INFO_LEVEL_UP,
		CARD_DECK_INFO,
		CARD_DECK_ADD,
		CLICK_CARD_DECK
	}
	
	public TutorialCard.eTutorialCardState _state;
	
	public GameObject _cardInventoryManager;
	
	public GameObject _cardMenu;
	
	/// <summary>
	/// Inactive copy of the menu's CardInfo, made in the CLICK_CARD step. SetCardInfo pulls its
	/// named children out from CARD_INFO_NAME onward, so it must exist before those steps run.
	/// </summary>
	private GameObject _cardInfo;
	
	public bool _isAllowedNextState;
	
	public bool m_isRemove;
	
	/// <summary>
	/// Seconds counted since the last advance; NextCardState and the gate opening in Update both
	/// reset it to 0.
	/// </summary>
	public float _delta;
	
	public float _nextStateTime = 1f;
	
	private void Start()
	{
		// The state is set before the popup opens because the popup's callback calls
		// NextCardState, which reads it.
		this._state = TutorialCard.eTutorialCardState.CARD_INFO;
		DontDestroy<PopupManager>.instance.ClosePopup();
		DontDestroy<PopupManager>.instance.OpenTalk(new string[]
		                                            {
													Singleton<DesignText>.instance.GetText(709u)
		}, delegate
		                                            {
													this.NextCardState();
		});
	}
	
	/// <summary>
	/// Opens the advance gate once _delta reaches _nextStateTime. With the default of 1, a tap less
	/// than a second after the previous step is ignored. Counting stops while the gate is open and
	/// resumes after the next advance closes it.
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
	
	public void NextCardState()
	{
		// CARD_INFO and CARD_INVENTORY_INFO are the states active when a talk popup's callback
		// fires (from Start and from CLICK_MENU_CARD). They advance without waiting for the timer.
		if (!this._isAllowedNextState && this._state != TutorialCard.eTutorialCardState.CARD_INFO && this._state != TutorialCard.eTutorialCardState.CARD_INVENTORY_INFO)
		{
			return;
		}
		switch (this._state)
		{
		case TutorialCard.eTutorialCardState.CARD_INFO:
			DontDestroy<PopupManager>.instance.ClosePopup();
			break;
		case TutorialCard.eTutorialCardState.CLICK_MENU_CARD:
			DontDestroy<PopupManager>.instance.ClosePopup();
			DontDestroy<PopupManager>.instance.OpenTalk(new string[]
			                                            {
														Singleton<DesignText>.instance.GetText(710u)
			}, delegate
			                                            {
														this.NextCardState();
			});
			break;
		case TutorialCard.eTutorialCardState.CARD_INVENTORY_INFO:
			DontDestroy<PopupManager>.instance.ClosePopup();
			break;
		case TutorialCard.eTutorialCardState.CARD_RANK:
			break;
		case TutorialCard.eTutorialCardState.CLICK_CARD_A_RANK:
		{
			// Copies "item index:0" into the UI of the next step's panel; state 5 builds into
			// "TutorialCard_06". The copy's inventory and drag-scroll components are destroyed, so
			// it only displays.
			GameObject item = Util.FindChildObject(this._cardInventoryManager, "item index:0");
			GameObject cloneItem = global::UnityEngine.Object.Instantiate(item) as GameObject;
			global::UnityEngine.Object.Destroy(cloneItem.GetComponent<CardInventoryItem>());
			global::UnityEngine.Object.Destroy(cloneItem.GetComponent<UIDragScrollView>());
			GameObject tutorialCard = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                 {
				"TutorialCard",
				(int)this._state + 1
			}));
			GameObject uiObject = Util.FindChildObject(tutorialCard, "UI");
			cloneItem.transform.parent = uiObject.transform;
			// World position is copied after reparenting so the copy sits over the original.
			// Restoring the name removes the "(Clone)" suffix that Instantiate adds.
			cloneItem.transform.position = item.transform.position;
			cloneItem.transform.localScale = Vector3.one;
			cloneItem.name = item.name;
			break;
		}
		case TutorialCard.eTutorialCardState.CLICK_CARD:
		{
			GameObject cardInfo = Util.FindChildObject(this._cardMenu, "CardInfo");
			// The copy is deactivated, so each part stays hidden until it is moved under an active
			// step panel. CardName is moved at once into this step's target panel.
			this._cardInfo = (global::UnityEngine.Object.Instantiate(cardInfo) as GameObject);
			GameObject tutorialCard = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
			                                                                                 {
				"TutorialCard",
				(int)this._state + 1
			}));
			this._cardInfo.transform.parent = tutorialCard.transform;
			this._cardInfo.transform.position = cardInfo.transform.position;
			this._cardInfo.transform.localScale = Vector3.one;
			this._cardInfo.name = cardInfo.name;
			this._cardInfo.SetActive(false);
			GameObject cardName = Util.FindChildObject(this._cardInfo, "CardName");
			cardName.transform.parent = tutorialCard.transform;
			break;
		}
		case TutorialCard.eTutorialCardState.CARD_INFO_NAME:
			// Each following step moves further fields of the card view into the upcoming panel,
			// in the order cost, rank, value, HP, type, skill, level.
			this.SetCardInfo("Cost");
			break;
		case TutorialCard.eTutorialCardState.CARD_INFO_COST:
			this.SetCardInfo("Rank");
			break;
		case TutorialCard.eTutorialCardState.CARD_INFO_RANK:
			this.SetCardInfo("Value");
			break;
		case TutorialCard.eTutorialCardState.CARD_INFO_VALUE:
			this.SetCardInfo("HP");
			break;
		case TutorialCard.eTutorialCardState.CARD_INFO_HP:
			this.SetCardInfo("Type_Back");
			this.SetCardInfo("Type");
			this.SetCardInfo("Type_LeaderFx");
			break;
		case TutorialCard.eTutorialCardState.CARD_INFO_TYPE:
			this.SetCardInfo("CardSkillInfo");
			break;
		case TutorialCard.eTutorialCardState.CARD_INFO_SKILL:
			this.SetCardInfo("LevelNumber");
			this.SetCardInfo("LevelName");
			break;
		case TutorialCard.eTutorialCardState.CARD_INFO_LEVEL:
		{
			// The level-up button is shown, but its collider and event trigger are destroyed so
			// the copy does not respond to taps.
			GameObject go = this.SetCardInfo("Button_Levelup");
			global::UnityEngine.Object.Destroy(go.GetComponent<BoxCollider>());
			global::UnityEngine.Object.Destroy(go.GetComponent<UIEventTrigger>());
			this.SetCardInfo("LevelPoint");
			break;
		}
		case TutorialCard.eTutorialCardState.CARD_INFO_LEVEL_UP:
		{
			GameObject menuRoot = GameObject.Find("MenuRoot");
			GameObject cardInventory = Util.FindChildObject(menuRoot, "Panel_CardInventory");
			GameObject bottomDeckSlotObject = Util.FindChildObject(cardInventory, "Panel_BottomDeckSlot");
			BottomDeckSlot bottomDeckSlot = bottomDeckSlotObject.GetComponent<BottomDeckSlot>();
			bottomDeckSlot.TryCardInventoryCancelFocus();
			break;
		}
		case TutorialCard.eTutorialCardState.CARD_DECK_INFO:
			break;
		case TutorialCard.eTutorialCardState.CARD_DECK_ADD:
			break;
		case TutorialCard.eTutorialCardState.CLICK_CARD_DECK:
			// The last card step hands control to the deck-setting tutorial through the manager's
			// state.
			DontDestroy<TutorialMenuManager>.instance.SetState(TutorialMenuManager.eTutorialMenuManagerState.DECK_SETTING);
			break;
		}
		// Reports the step just performed using its number before the increment, then advances and
		// closes the gate so Update restarts the one-second wait.
		DontDestroy<TutorialMenuManager>.instance.SetPrevNextGameObject((int)this._state, base.gameObject, "TutorialCard");
		this._state++;
		this._isAllowedNextState = false;
		this._delta = 0f;
	}
	
	/// <summary>
	/// Moves the named child of the hidden card copy under the next step's panel and returns it, so
	/// callers can adjust the moved object.
	/// </summary>
	private GameObject SetCardInfo(string name)
	{
		GameObject tutorialCard = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
		                                                                                {
			"TutorialCard",
			(int)this._state + 1
		}));
		GameObject child = Util.FindChildObject(this._cardInfo, name);
		child.transform.parent = tutorialCard.transform;
		return child;
	}
	
	/// <summary>
	/// Uses _state without +1: it runs after NextCardState has advanced, so it hides the UI of the
	/// panel that step prepared (state 6 targets "TutorialCard_06"). Returns early if that UI is
	/// already inactive.
	/// </summary>
	public void DisableUI()
	{
		GameObject tutorialCard = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
		                                                                                {
			"TutorialCard",
			(int)this._state
		}));
		GameObject uiObject = Util.FindChildObject(tutorialCard, "UI");
		if (!uiObject.activeSelf)
		{
			return;
		}
		uiObject.SetActive(false);
	}
	
	/// <summary>
	/// Works on the same panel as DisableUI and turns its Cover child on if it is not already
	/// active.
	/// </summary>
	public void EnableCover()
	{
		GameObject tutorialCard = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", new object[]
		                                                                                {
			"TutorialCard",
			(int)this._state
		}));
		GameObject cover = Util.FindChildObject(tutorialCard, "Cover");
		if (cover.activeSelf)
		{
			return;
		}
		cover.SetActive(true);
	}
}
