/*
 * Runs the message and store tutorial step by step. Each step is shown by a child named
 * TutorialMessage_NN, where NN is the step's enum number. NextMessageState does the current step's
 * action, then asks TutorialMenuManager to hide this step's child and show the next one, and moves
 * the state up by one. Update gates advancing behind a touch delay. Several steps copy a live
 * button or card from the menu or store popup into the next step's UI child, at the same world
 * position. Once END_TUTORIAL is reached, a timer reports completion and switches the manager to
 * FREE_GAME.
 */
using UnityEngine;

public class TutorialMessage : MonoBehaviour
{
	/// <summary>
	/// Numbering starts at 1 so that each value matches a child suffix, from TutorialMessage_01 to
	/// TutorialMessage_18 for END_TUTORIAL. Advancing relies on consecutive values.
	/// </summary>
	public enum eTutorialMessageState
	{
		INTRO = 1,					//시작 메시지
		MARSH_MESSAGE_INFO,			//메시지 마쉬
		CLICK_MESSAGE,				//메시지 클릭
		MARSH_RECEIVE_INFO,			//받기 마쉬
		CLICK_RECEIVE,				//받기 클릭
		CLICK_CLOSE,				//닫기
		MARSH_STORE_INFO,			//상점 마쉬
		CLICK_STORE,				//상점 클릭
		STORE_CARD_INFO,			//상점아이템카드 설명
		STORE_LIMITED_INFO,			//리미티드영역 설명
		STORE_AP_INFO,				//AP영역 설명
		STORE_BILLS_INFO,			//빌스영역 설명
		BILLS_INFO,					//빌스 설명
		CLICK_10_BILL_CAED_PACK,	//10빌스카드팩 클릭
		CLICK_BUY,					//구매 클릭
		CLICK_BACK,					//뒤로 클릭
		MARSH_INFO,
		END_TUTORIAL				//메시지 및 튜토리얼 끝
	}

	public eTutorialMessageState m_state;
	/// <summary>
	/// Becomes true once m_touchDelay seconds have passed since the last advance. It gates
	/// NextMessageState and is what GetTutorialTouch returns for this stage.
	/// </summary>
	public bool useTouchSprite = false;
	public bool m_isRemove;
	public float m_touchDelayTimer = 0f;

    private float m_endTimer = 0f;

    public float m_touchDelay = 1f;

    /// <summary>
    /// Seconds spent in END_TUTORIAL before EndTutorialMessage runs.
    /// </summary>
    float m_endDelay = 5f;
    // Use this for initialization
    void Start()
	{
		// Always starts at INTRO, whatever value was serialized.
		m_state = eTutorialMessageState.INTRO;
	}

	// Update is called once per frame
	void Update()
	{
		if (useTouchSprite == false)
		{
			m_touchDelayTimer += Time.deltaTime;
			if (m_touchDelayTimer >= m_touchDelay)
			{
				m_touchDelayTimer = 0f;
				useTouchSprite = true;
			}
		}

		// The state stays at END_TUTORIAL because NextMessageState returns there without
		// advancing, so this timer keeps counting.
		if (m_state == eTutorialMessageState.END_TUTORIAL)
		{
			m_endTimer += Time.deltaTime;
			if (m_endTimer >= m_endDelay)
			{
				m_endTimer = 0f;
				EndTutorialMessage();
			}
		}
	}

	/// <summary>
	/// Runs the action for the current step and then advances. For example, at CLICK_MESSAGE (3) it
	/// opens talk text 746, hides TutorialMessage_03, shows _04 and moves to MARSH_RECEIVE_INFO.
	/// </summary>
	public void NextMessageState()
	{
		// The four MARSH states skip the touch delay. Every talk step here passes NextMessageState
		// as the talk callback and is followed by a MARSH state, so that callback can advance
		// without waiting.
		if (useTouchSprite == false && m_state != eTutorialMessageState.MARSH_MESSAGE_INFO
					 && m_state != eTutorialMessageState.MARSH_RECEIVE_INFO
					 && m_state != eTutorialMessageState.MARSH_STORE_INFO
					 && m_state != eTutorialMessageState.MARSH_INFO)
		{
			//마스킹이 완료되지 않았다면
			return;
		}

		switch (m_state)
		{
			case eTutorialMessageState.INTRO:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
					string[] strArray = new string[1];
					strArray[0] = Singleton<DesignText>.Instance.GetText(745);
					DontDestroy<PopupManager>.Instance.OpenTalk(strArray, NextMessageState);
				}
				break;
			case eTutorialMessageState.MARSH_MESSAGE_INFO:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
				}
				break;
			case eTutorialMessageState.CLICK_MESSAGE:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
					string[] strArray = new string[1];
					strArray[0] = Singleton<DesignText>.Instance.GetText(746);
					DontDestroy<PopupManager>.Instance.OpenTalk(strArray, NextMessageState);
				}
				break;
			// Copies the Button of message list item 0 into the UI child of the next step,
			// TutorialMessage_05. The copy keeps the original's world position and name, and its
			// scale is reset to one.
			case eTutorialMessageState.MARSH_RECEIVE_INFO:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
					GameObject menuRoot = GameObject.Find("MenuRoot");
					GameObject menuObject = Util.FindChildObject(menuRoot, "Panel_Message");
					GameObject subUiAnother = Util.FindChildObject(menuObject, "Infomation");
					GameObject messageList = Util.FindChildObject(subUiAnother, "MessageList");
					GameObject dragPanel = Util.FindChildObject(messageList, "UIDraggablePanel2");
					GameObject itemIndex0 = Util.FindChildObject(messageList, "item index:0");

					GameObject receiveButton = Util.FindChildObject(itemIndex0, "Button");
					GameObject cloneReceiveButton = MonoBehaviour.Instantiate(receiveButton) as GameObject;
					GameObject tutorialMessage = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", "TutorialMessage", (int)m_state + 1));
					GameObject uiObject = Util.FindChildObject(tutorialMessage, "UI");
					cloneReceiveButton.transform.parent = uiObject.transform;
					cloneReceiveButton.transform.position = receiveButton.transform.position;
					cloneReceiveButton.transform.localScale = Vector3.one;
					cloneReceiveButton.name = receiveButton.name;
				}
				break;
			// Records and saves the receive step on its own, before the rest of the message
			// tutorial is finished.
			case eTutorialMessageState.CLICK_RECEIVE:
				{
					Singleton<Option>.Instance.m_isPlayedTutorialReceiveMessage = true;
					Singleton<Option>.Instance.Save();
				}
				break;
			case eTutorialMessageState.CLICK_CLOSE:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
					string[] strArray = new string[1];
					strArray[0] = Singleton<DesignText>.Instance.GetText(747);
					DontDestroy<PopupManager>.Instance.OpenTalk(strArray, NextMessageState);
				}
				break;
			case eTutorialMessageState.MARSH_STORE_INFO:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
				}
				break;
			// The store steps from here to STORE_BILLS_INFO only advance the panels.
			case eTutorialMessageState.CLICK_STORE:
				{
				}
				break;
			case eTutorialMessageState.STORE_CARD_INFO:
				{

				}
				break;
			case eTutorialMessageState.STORE_LIMITED_INFO:
				{

				}
				break;
			case eTutorialMessageState.STORE_AP_INFO:
				{

				}
				break;
			case eTutorialMessageState.STORE_BILLS_INFO:
				{

				}
				break;
			// Copies ItemCard0 from the open store popup into TutorialMessage_14's UI. ShopInfo is
			// copied across so the copy shows the same item.
			case eTutorialMessageState.BILLS_INFO:
				{
					GameObject popObject = GameObject.Find("PopupManager");
					GameObject storeObject = Util.FindChildObject(popObject, "PopupStore(Clone)");
					GameObject cardScroll = Util.FindChildObject(storeObject, "CardScrollView");
					GameObject uiGrid = Util.FindChildObject(cardScroll, "UIGrid");
					GameObject itemCard = Util.FindChildObject(uiGrid, "ItemCard0");

					GameObject cloneItemCard = MonoBehaviour.Instantiate(itemCard) as GameObject;
					GameObject tutorialMessage = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", "TutorialMessage", (int)m_state + 1));
					GameObject uiObject = Util.FindChildObject(tutorialMessage, "UI");
					cloneItemCard.transform.parent = uiObject.transform;
					cloneItemCard.transform.position = itemCard.transform.position;
					cloneItemCard.transform.localScale = Vector3.one;
					cloneItemCard.name = itemCard.name;

					StoreItemCard itemCardScript = itemCard.GetComponent<StoreItemCard>();
					StoreItemCard cloneItemCardScript = cloneItemCard.GetComponent<StoreItemCard>();
					cloneItemCardScript.ShopInfo = itemCardScript.ShopInfo;
				}
				break;
			// Copies the Ok button of the store buy popup into TutorialMessage_15's UI.
			case eTutorialMessageState.CLICK_10_BILL_CAED_PACK:
				{


					GameObject popObject = GameObject.Find("PopupManager");
					GameObject storeObject = Util.FindChildObject(popObject, "PopupStoreBuy(Clone)");
					GameObject cardScroll = Util.FindChildObject(storeObject, "Buttons");
					GameObject cancle = Util.FindChildObject(cardScroll, "Ok");
					GameObject cloneCancle = MonoBehaviour.Instantiate(cancle) as GameObject;
					GameObject tutorialMessage = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", "TutorialMessage", (int)m_state + 1));
					GameObject uiObject = Util.FindChildObject(tutorialMessage, "UI");
					cloneCancle.transform.parent = uiObject.transform;
					cloneCancle.transform.position = cancle.transform.position;
					cloneCancle.transform.localScale = Vector3.one;
					cloneCancle.name = cancle.name;
				}
				break;
			// Copies the store popup's Button_Back into TutorialMessage_16's UI.
			case eTutorialMessageState.CLICK_BUY:
				{
					GameObject popObject = GameObject.Find("PopupManager");
					GameObject storeObject = Util.FindChildObject(popObject, "PopupStore(Clone)");
					GameObject tOptionNBack = Util.FindChildObject(storeObject, "TopUI");
					GameObject ableBills = Util.FindChildObject(tOptionNBack, "OptionNBack");
					GameObject itemCard = Util.FindChildObject(ableBills, "Button_Back");

					GameObject cloneBackButton = MonoBehaviour.Instantiate(itemCard) as GameObject;
					GameObject tutorialMessage = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", "TutorialMessage", (int)m_state + 1));
					GameObject uiObject = Util.FindChildObject(tutorialMessage, "UI");
					cloneBackButton.transform.parent = uiObject.transform;
					cloneBackButton.transform.position = itemCard.transform.position;
					cloneBackButton.transform.localScale = Vector3.one;
					cloneBackButton.name = itemCard.name;
				}
				break;
			case eTutorialMessageState.CLICK_BACK:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
					string[] strArray = new string[1];
					strArray[0] = Singleton<DesignText>.Instance.GetText(754);
					DontDestroy<PopupManager>.Instance.OpenTalk(strArray, NextMessageState);
				}
				break;
			// Nothing is copied in this step. The existing Open child in TutorialMessage_18's UI
			// is moved onto the Open marker of Stage_1 on the first boss map.
			case eTutorialMessageState.MARSH_INFO:
				{
					DontDestroy<PopupManager>.Instance.ClosePopup();
					GameObject popManager = GameObject.Find("Panel_LeagueBoss");
					GameObject mapObject = Util.FindChildObject(popManager, "Panel_BossMap");
					GameObject map = Util.FindChildObject(mapObject, "BossMap_1");
					GameObject stage = Util.FindChildObject(map, "Stage_1");
					GameObject open = Util.FindChildObject(stage, "Open");

					GameObject tutorialMessage = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", "TutorialMessage", (int)m_state + 1));
					GameObject uiObject = Util.FindChildObject(tutorialMessage, "UI");
					GameObject openOnlyUI = Util.FindChildObject(uiObject, "Open");
					openOnlyUI.transform.position = open.transform.position;
					openOnlyUI.transform.localScale = Vector3.one;

				}
				break;
			// Returns before advancing, so the state never goes past 18 and the end timer in
			// Update takes over.
			case eTutorialMessageState.END_TUTORIAL:
				{
					return;
				}
		}

		// Uses the number of the step just handled, so its child is hidden and the next child is
		// shown.
		DontDestroy<TutorialMenuManager>.Instance.SetPrevNextGameObject((int)m_state, base.gameObject, "TutorialMessage");
		m_state = (eTutorialMessageState)((int)m_state + 1);
		// Restarts the touch delay for the new step.
		useTouchSprite = false;
		m_touchDelayTimer = 0f;
	}

	/// <summary>
	/// Uses the current state with no offset. Because NextMessageState has already advanced, this
	/// hides the UI of the step now showing, which is where the copied controls were placed.
	/// </summary>
	public void DisableUI()
	{
		GameObject tutorialMessage = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", "TutorialMessage", (int)m_state));
		GameObject uiObject = Util.FindChildObject(tutorialMessage, "UI");
		if (uiObject.activeSelf)
		{
			uiObject.SetActive(false);
		}
	}

	public void PanelDepth(int _depth)
	{
		GameObject tutorialMessage = Util.FindChildObject(base.gameObject, Util.StringFormat("{0}_{1:00}", "TutorialMessage", (int)m_state));
		UIPanel panel = tutorialMessage.GetComponent<UIPanel>();
		panel.sortingOrder = _depth;
	}

	/// <summary>
	/// Fires the store-end event, then saves the message flag. Switching the manager to FREE_GAME
	/// then ends the whole tutorial.
	/// </summary>
	public void EndTutorialMessage()
	{
		DontDestroy<KochavaManager>.Instance.FireEvent(KochavaManager.eEvent.Tutorial_End_Store, "Tutorial_End_Store");
		Singleton<Option>.Instance.m_isPlayedTutorialMessage = true;
		Singleton<Option>.Instance.Save();
		DontDestroy<TutorialMenuManager>.Instance.SetState(TutorialMenuManager.eTutorialMenuManagerState.FREE_GAME);
	}
}
