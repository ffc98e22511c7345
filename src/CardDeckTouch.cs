/*
 * Handles pointer input on the deck-building screen. A press raycasts through the UI camera and
 * picks either a card already on the table (tag "TableCard") or a card in the selectable list (tag
 * "ListCard"). While the button is held, a mostly vertical drag on a list card locks the draggable
 * panel and spawns a clone under TempImgObj that follows the pointer. A horizontal move of more
 * than 50 pixels counts as list scrolling and drops the selection. On release, a second raycast
 * decides between click, add-to-deck and remove-from-deck, and each of these is gated by the
 * tutorial state until the card tutorial has been played. initCardDeckTouch resets all shared
 * selection state after every release, and nothing runs unless the deck manager is in DEFAULT
 * state.
 */
using UnityEngine;

public class CardDeckTouch : MonoBehaviour {
	/// <summary>
	/// Highlight shown only while a list card that can be equipped is selected.
	/// </summary>
	public GameObject TileObj;
	/// <summary>
	/// Highlight shown while a table card is selected.
	/// </summary>
	public GameObject LensFlareObj;
	/// <summary>
	/// Container for the single dragged clone; whether it is active doubles as the "clone exists"
	/// flag.
	/// </summary>
	public GameObject TempImgObj;

	private UIDraggablePanel2 m_uiDraggablePanel;
	private RaycastHit info;
	private Ray rayPoint;
 	private Camera rayCamera;
	private GameObject selectObj;
	private Card m_currCard = null;
	/// <summary>
	/// Screen position where a list-card press began, used as the origin for both drag-direction
	/// tests.
	/// </summary>
	private Vector3 Mouse_Up_pos = Vector3.zero;
	private bool m_IsAddDeck;

	private void Start () {
		GameObject uiRootObj = GameObject.Find ("UI Root");
		rayCamera = Util.FindChildObject(uiRootObj, "Camera").GetComponent<Camera>();

		TileObj.SetActive (false);
		LensFlareObj.SetActive (false);

		m_uiDraggablePanel = Util.FindChildObject(Singleton<CardDeckSettingManager>.Instance.m_cardSelectwindow, "UIDraggablePanel").GetComponent<UIDraggablePanel2>();
	}

	private void Update () {
		if(Singleton<CardDeckSettingManager>.Instance.GetState() != CardDeckSettingManager.E_STATE.DEFAULT) {
			return;
		}

		if(Input.GetButtonDown("Fire1")) {
			rayPoint = rayCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(rayPoint, out info)) {
				if(info.transform.tag == "TableCard") {
					selectObj = info.transform.gameObject;
					// Table card objects must be named with a numeric inventory key; a non-numeric
					// name makes long.Parse throw.
					long idx = long.Parse (selectObj.name);
					m_currCard = Singleton<CardInventoryManager>.Instance.m_cardInventory[idx];
					TileObj.SetActive (false);
					LensFlareObj.SetActive (true);
				} else if(info.transform.tag == "ListCard") {
					// List card names are split on ':' and the trimmed second part is a list
					// index, e.g. "Card : 3" gives index 3 into GetCardList.
					string[] name_value = info.transform.gameObject.name.Split(':');
					int idx = int.Parse (name_value[1].Trim());
					Card card = Singleton<CardDeckSettingManager>.Instance.GetCardList() [idx];
					if(Singleton<CardDeckSettingManager>.Instance.m_deckSetting.IsCanDeckEquip(card) == Config.eCardDeckEquip.CAN) {
						Mouse_Up_pos = Input.mousePosition;
						selectObj = info.transform.gameObject;
						m_currCard = card;

						TileObj.SetActive (true);
						LensFlareObj.SetActive (false);
					} else {
						Mouse_Up_pos = Input.mousePosition;
						selectObj = info.transform.gameObject;
						m_currCard = card;
					}
				}
			}
		}

		if(Input.GetButton("Fire1")) {
			// The panel-enabled check means this branch stops after a vertical drag has disabled
			// the panel, so the clone is created at most once per press.
			if(selectObj != null && m_uiDraggablePanel.enabled && selectObj.tag == "ListCard") {
				// Example: start (100,200), now (110,240) gives |dy| 40 > |dx| 10 and 40 > 30, so
				// the drag counts as vertical.
				if(GetMouseScrollUp(Mouse_Up_pos, Input.mousePosition)) {
					m_uiDraggablePanel.enabled = false;

					if(m_currCard != null && Singleton<CardDeckSettingManager>.Instance.m_deckSetting.IsCanDeckEquip(m_currCard) == Config.eCardDeckEquip.CAN) {
						if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false) {
							if(DontDestroy<TutorialMenuManager>.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.CLICK_DRAG_DROP) {
								CreateCloneCard(Util.FindChildObject(selectObj, "CardIcon"));
							}
						} else {
							CreateCloneCard(Util.FindChildObject(selectObj, "CardIcon"));
						}
					}
				}

				// Example: start x 100, now x 160 gives 60 > 50. The press is treated as list
				// scrolling, and the selection is cleared so the release does nothing.
				if(GetMouseScrollListCheck(Mouse_Up_pos, Input.mousePosition)) {
					m_IsAddDeck = true;
					initCardDeckTouch();
					return;
				}
			} else if(selectObj != null && m_uiDraggablePanel.enabled && selectObj.tag == "TableCard") {
				// The panel stays enabled for table cards, so this runs every held frame;
				// CreateCloneCard ignores repeat calls while a clone exists.
				if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == true) {
					CreateCloneCard(selectObj.transform.parent.gameObject);
				}
			}

			if(selectObj != null) {
				// ScreenToViewportPoint gives x and y in 0..1; only those are used by
				// UpdateCloneCardPosition.
				Vector3 pos = rayCamera.ScreenToViewportPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -15));

				UpdateCloneCardPosition(pos);
			}
		}

		if(Input.GetButtonUp("Fire1")) {
			// The clone is removed before the drop is resolved, so it never outlives the press.
			CloseCloneCard();

			if(selectObj != null && m_IsAddDeck == false) {
				rayPoint = rayCamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(rayPoint, out info)) {
					if(selectObj.transform.tag == "TableCard") {
						if(info.transform.tag == "TableCard" && selectObj == info.transform.gameObject) {
							if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false) {
								if(DontDestroy<TutorialMenuManager>.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.CLICK_REMOVE_CARD) {
									DontDestroy<TutorialMenuManager>.Instance.DisableUI();
									OnClickTableCard();
								}
							} else {
								OnClickTableCard();
							}
						} else if(info.transform.tag == "ListCard") {
							// Dragging a table card onto the list removes it from the deck.
							Singleton<CardDeckSettingManager>.Instance.m_deckSetting.DelCardDeck(m_currCard, true);
						}
					} else if(selectObj.transform.tag == "ListCard") {
						if(info.transform.tag == "ListCard" && selectObj == info.transform.gameObject) {
							if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false) {
								if(DontDestroy<TutorialMenuManager>.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.CLICK_ADD_CARD) {
									OnClickListCard();
								}
							} else {
								OnClickListCard();
							}
						} else if(info.transform.tag == "TableCard") {
							if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false) {
								if(DontDestroy<TutorialMenuManager>.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.CLICK_DRAG_DROP) {
									Singleton<CardDeckSettingManager>.Instance.m_deckSetting.AddCardDeck(m_currCard, true);
									DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
								}
							} else {
								Singleton<CardDeckSettingManager>.Instance.m_deckSetting.AddCardDeck(m_currCard, true);
							}
						}
					}
				}
			}

			// Runs on every release, hit or miss, so the next press always starts from a clean
			// state.
			initCardDeckTouch();
		}
	}

	private void initCardDeckTouch() {
		selectObj = null;
		m_currCard = null;
		TileObj.SetActive (false);
		LensFlareObj.SetActive (false);
		Mouse_Up_pos = Vector3.zero;

		m_uiDraggablePanel.enabled = true;
		m_IsAddDeck = false;
	}

	/// <summary>
	/// 테이블 카드 클릭 
	/// </summary>
	private void OnClickTableCard() {
		// Table-card clicks are forwarded to the deck setting's OnClickListCard with the clicked
		// object.
		Singleton<CardDeckSettingManager>.Instance.m_deckSetting.OnClickListCard(selectObj);
	}

	/// <summary>
	/// 카드 리스트에서 테이블로 변경
	/// </summary>
	private void OnClickListCard() {
		if(selectObj != null) {
			string[] name_value = selectObj.name.Split(':');
			// Same "prefix:index" name format as in Update; the index is re-read from the object
			// rather than reusing m_currCard.
			int idx = int.Parse (name_value[1].Trim());
			Card card = Singleton<CardDeckSettingManager>.Instance.GetCardList() [idx];

			Singleton<CardDeckSettingManager>.Instance.m_deckSetting.OnClickCardDeckList(selectObj, card);
		}
	}

	/// <summary>
	/// 클릭 시작위치와 드래그후 마우스 변경위치 값 비교 함수
	/// </summary>
	/// <returns><c>true</c>, if mouse scroll up was gotten, <c>false</c> otherwise.</returns>
	/// <param name="start_pos">Start_pos.</param>
	/// <param name="changedPos">Changed position.</param>
	private bool GetMouseScrollUp(Vector3 start_pos, Vector3 changedPos) {
		float length_x = changedPos.x - start_pos.x;
		float length_y = changedPos.y - start_pos.y;

		// True only when vertical movement exceeds horizontal movement and is over 30 pixels.
		if(Mathf.Abs(length_y) > Mathf.Abs(length_x) * 1f && Mathf.Abs(length_y) > 30f) {
			return true;
		}
		
		return false;
	}

	private bool GetMouseScrollListCheck(Vector3 start_pos, Vector3 changedPos) {
		float length_x = changedPos.x - start_pos.x;

		if(Mathf.Abs(length_x) > 50f) {
			return true;
		}
		
		return false;
	}

	private void CreateCloneCard(GameObject target) {
		// Only one clone at a time; later calls during the same press do nothing.
		if(TempImgObj.activeSelf == false) {
			GameObject temp = Instantiate(target, Vector3.zero, Quaternion.identity) as GameObject;

			temp.transform.parent = TempImgObj.transform;
			temp.transform.localPosition = Vector3.zero;
			temp.transform.eulerAngles = Vector3.zero;
			temp.transform.localScale = Vector3.one;

			// Named "Card" so CloseCloneCard can find and destroy it.
			temp.transform.name = "Card";

			// Raw pixel position; UpdateCloneCardPosition overwrites it in the same frame because
			// it runs right after creation.
			TempImgObj.transform.localPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, -15);
			TempImgObj.transform.eulerAngles = target.transform.eulerAngles;
			TempImgObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			TempImgObj.SetActive(true);
		}
	}

	private void CloseCloneCard() {
		if(TempImgObj.activeSelf) {
			GameObject card = Util.FindChildObject(TempImgObj, "Card");
			if(card != null) {
				Destroy(card);
			}
			TempImgObj.SetActive(false);
		}
	}

	private void UpdateCloneCardPosition(Vector3 pos) {
		if(TempImgObj.activeSelf) {
			// Maps the viewport point to local units centred on the screen, scaled so the full
			// screen height spans 1290 units. Example: on a 1920x1080 screen with x 0.75, posX is
			// 480, ratio is about 1.194, and pos_x is about 573.
			float ratio = 1290f / Screen.height;
			float posX = Screen.width * (pos.x - 0.5f);
			float posY = Screen.height * (pos.y - 0.5f);

			float pos_x = posX * ratio;
			float pos_y = posY * ratio;

			TempImgObj.transform.localPosition = new Vector3(pos_x, pos_y, -15);
		}
	}
}
