/*
 * Runs the in-game tutorial as numbered steps read from the Data_Common/Tutorial resource into
 * tutorialTable, keyed by row index. SetTutorialState hides the current step's prefab child and
 * resets the input timer. It then dims every card on both decks through its Card_Alpha child,
 * except the cards the new step names, and shows the new step's prefab. Update re-opens input 2
 * seconds after each step change, and TutorialEventN handlers advance only while m_IsAction is
 * true. The last event, or a confirmed skip, records the tutorial as played, sets the menu state
 * to CARD and returns to story mode.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 튜토리얼 매니저
/// </summary>
public class TutorialManager : SingletonMonoBehaviour<TutorialManager> {

	public int m_currTutorialID = 0;
	public enum Type {
		Type_None = -1,
		Type_Info,
		Type_Action,
	}

	public enum Deck_type {
		Deck_type_None = -1,
		Deck_type_Player,
		Deck_type_Enemy,
		/// <summary>
		/// Alias with the same value as Deck_type_Player.
		/// </summary>
		deck = Deck_type_Player,
	}

	/// <summary>
	/// Steps whose sub-card summon lands on the table (player at 8 and 22, enemy at 14).
	/// </summary>
	public enum Step {
		SLAP_ENEMY = 8,
		SLAP_ENEMY_2 = 14,
		SLAP_ENEMY_3 = 22,
	}

	public enum Action {
		Action_None = -1,
		Action_Active,
		Action_Attack,
		Action_Revenge,
		Action_Heal,
		Action_Sumon,
		Action_TurnOff,
	}

	public class TutorialData {
		public int id;
		public Type type;
		public string prefab;
		public Action action;
		public Deck_type deck_type_1;
		public uint cardId_1;
		public Deck_type deck_type_2;
		public uint cardId_2;
		/// <summary>
		/// startCardId and cardID both read cardId_1; targetCharaType reads deck_type_1, while
		/// targetCardId and targetDeckcType read the second slot.
		/// </summary>
		public uint startCardId { get { return cardId_1; } }
		public uint cardID { get { return cardId_1; } }
		public Deck_type startDeckType { get { return deck_type_1; } }
		public Deck_type targetCharaType { get { return deck_type_1; } }
		public uint targetCardId { get { return cardId_2; } }
		public Deck_type targetDeckcType { get { return deck_type_2; } }
	}
	private Dictionary <int, TutorialData> tutorialTable = new Dictionary <int, TutorialData> ();

	private int SummonerA_Fire_ID = 13;

	/// <summary>
	/// False during the first m_checkTime seconds of a step; event handlers ignore calls until
	/// Update sets it.
	/// </summary>
	public bool m_IsAction;

	private float m_Count;
	private float m_checkTime = 2f;

	public bool m_IsSelectCard;

	public int tutorialState { get { return m_currTutorialID; } }
	public int currentState { get { return m_currTutorialID; } }
	public int TUTORIAL_STATE { get { return m_currTutorialID; } }
	/// <summary>
	/// Any id converts, including ones that match no named Step value.
	/// </summary>
	public Step step { get { return (Step)m_currTutorialID; } }
	public bool bTutorial { get { return m_IsSelectCard; } set { m_IsSelectCard = value; } }

	protected override void OnAwake() {
		if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false) {
			// The table is loaded only when the card tutorial has not been played; otherwise
			// GetData returns null for every id.
			Load ();
		}
	}

	protected override void OnStart () {
	}

	private void Update () {
		if(m_IsAction == false) {
			m_Count += Time.deltaTime;
			if(m_Count >= m_checkTime) {
				m_Count = 0;
				m_IsAction = true;
			}
		}
	}

	/// <summary>
	/// 튜토리얼 상태 변경
	/// </summary>
	/// <param name="tutorialNum">Tutorial number.</param>
	public void SetTutorialState(int tutorialNum) {
		// Both the current and the new id must exist in the table, because GetData returns null
		// for unknown ids and .prefab is read from the result.
		if(string.IsNullOrEmpty(GetData(m_currTutorialID).prefab) == false) {
			GameObject preObj = Util.FindChildObject (gameObject, GetData(m_currTutorialID).prefab);
			if(preObj != null && preObj.activeSelf) {
				preObj.SetActive(false);
			}
		}

		m_IsAction = false;
		m_Count = 0;
		m_IsSelectCard = false;

		m_currTutorialID = tutorialNum;
		// Called after the id is updated, so the dimming uses the new step's cards.
		SetTutorialSelectTarget (true);

		if(string.IsNullOrEmpty(GetData(m_currTutorialID).prefab) == false) {
			GameObject preObj = Util.FindChildObject (gameObject, GetData(m_currTutorialID).prefab);
			if(preObj != null && preObj.activeSelf == false) {
				preObj.SetActive(true);
			}
		}
	}

	/// <summary>
	/// 튜토리얼 시작
	/// </summary>
	public void InitTutorial() {
		m_currTutorialID = 0;
		SummonerA_Fire_ID = 13;
		SetTutorialState(0);
		Util.FindChildObject(gameObject, "SkipPanel").SetActive(true);
	}
	/// <summary>
	/// 튜토리얼 터치 설정
	/// </summary>
	/// <param name="flg">If set to <c>true</c> flg.</param>
	public void SetTutorialSelectTarget(bool flg) {
		for(int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.deckPlayer.m_cardList.Count; i++) {
			GameObject objPlayer = Util.FindChildObject(SingletonMonoBehaviour<TCGDeckManager>.Instance.deckPlayer.m_cardList[i].m_gameObject, "Card_Alpha");
			// Every card's Card_Alpha is first set to flg; with flg true, all cards are dimmed.
			if(objPlayer.activeSelf != flg) {
				objPlayer.SetActive(flg);
			}

			// Always true when the row exists, since Load uses the row index as id; the step's
			// named cards then have their dimming removed.
			if(m_currTutorialID == GetData(m_currTutorialID).id) {
				if(GetData(m_currTutorialID).cardId_1 == SingletonMonoBehaviour<TCGDeckManager>.Instance.deckPlayer.m_cardList[i].GetCardData().id ||
				   GetData(m_currTutorialID).cardId_2 == SingletonMonoBehaviour<TCGDeckManager>.Instance.deckPlayer.m_cardList[i].GetCardData().id) {
					objPlayer.SetActive(false);
				}
			}

		}
		for(int i = 0; i < SingletonMonoBehaviour<TCGDeckManager>.Instance.deckEnemy.m_cardList.Count; i++) {
			GameObject objEnemy = Util.FindChildObject(SingletonMonoBehaviour<TCGDeckManager>.Instance.deckEnemy.m_cardList[i].m_gameObject, "Card_Alpha");
			if(objEnemy.activeSelf != flg) {
				objEnemy.SetActive(flg);
			}

			if(m_currTutorialID == GetData(m_currTutorialID).id) {
				if(GetData(m_currTutorialID).cardId_1 == SingletonMonoBehaviour<TCGDeckManager>.Instance.deckEnemy.m_cardList[i].GetCardData().id ||
				   GetData(m_currTutorialID).cardId_2 == SingletonMonoBehaviour<TCGDeckManager>.Instance.deckEnemy.m_cardList[i].GetCardData().id) {
					objEnemy.SetActive(false);
				}
			}
		}
	}

	public void DisabledChapter() {
		if(string.IsNullOrEmpty(GetData(m_currTutorialID).prefab) == false) {
			GameObject preObj = Util.FindChildObject (gameObject, GetData(m_currTutorialID).prefab);
			if(preObj != null && preObj.activeSelf) {
				preObj.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 튜토리얼 타입
	/// </summary>
	/// <param name="isSmall">If set to <c>true</c> is small.</param>
	public void DisabledChapter(bool isSmall) {
		// The small variant hides only the prefab's "Sprite_Panel" child and keeps the prefab
		// itself active.
		if(isSmall) {
			if(string.IsNullOrEmpty(GetData(m_currTutorialID).prefab) == false) {
				GameObject preObj = Util.FindChildObject (gameObject, GetData(m_currTutorialID).prefab);
				GameObject spriteObj = Util.FindChildObject(preObj, "Sprite_Panel");
				if(spriteObj.activeSelf) {
					spriteObj.SetActive(false);
				}
			}
		} else {
			if(string.IsNullOrEmpty(GetData(m_currTutorialID).prefab) == false) {
				GameObject preObj = Util.FindChildObject (gameObject, GetData(m_currTutorialID).prefab);
				if(preObj != null && preObj.activeSelf) {
					preObj.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// 튜토리얼 카드 체크
	/// </summary>
	/// <returns><c>true</c>, if tutorial play card was ised, <c>false</c> otherwise.</returns>
	/// <param name="cardId">Card identifier.</param>
	public bool IsTutorialPlayCard(uint cardId) {
		// True only on Action-type steps that name the card in either slot. Example: a step with
		// cardId_1 5 accepts card 5 and no other card, unless cardId_2 names one.
		if(m_currTutorialID == GetData(m_currTutorialID).id) {
			if(GetData(m_currTutorialID).type == Type.Type_Action) {
				if(GetData(m_currTutorialID).cardId_1 == cardId || GetData(m_currTutorialID).cardId_2 == cardId) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// 튜토리얼 데이터 로드
	/// </summary>
	public void Load() {
		TableLoader loader = Singleton<TableLoader>.Instance;
		TextAsset tableFile = Resources.Load("Data_Common/Tutorial") as TextAsset;
		
		// The table is cleared first, so reloading does not make Add throw on duplicate ids.
		Unload ();
		loader.LoadTable (tableFile.bytes);
		for(int i = 0; i < loader.GetLength(); i++) {
			TutorialData data = new TutorialData();
			// Ids are row positions, so the table rows must be ordered by step.
			data.id = i;
			data.type = (Type)int.Parse(loader.GetString("Type", i));
			data.prefab = loader.GetString("Prefabs", i);
			data.action = (Action)int.Parse(loader.GetString("Action", i));
			data.deck_type_1 = (Deck_type)int.Parse(loader.GetString("Deck_type_1", i));
			// Parsed as int, then cast to uint; for example, -1 becomes 4294967295 and matches no
			// normal card id.
			data.cardId_1 = (uint)int.Parse(loader.GetString("Card_ID_1", i));

			data.deck_type_2 = (Deck_type)int.Parse(loader.GetString("Deck_type_2", i));
			data.cardId_2 = (uint)int.Parse(loader.GetString("Card_ID_2", i));
			
			tutorialTable.Add(data.id, data);
		}
		// Loader data is cleared once all rows are copied.
		loader.Clear();
	}
	
	public void Unload() {
		tutorialTable.Clear ();
	}
	
	public TutorialData GetData(int id) {
		TutorialData data;
		
		bool b1 = tutorialTable.TryGetValue (id, out data);
		
		if(b1) {
			return data;
		}
		
		return null;
	}

	/// <summary>
	/// 튜토리얼 Chapter0 이벤트
	/// </summary>
	public void TutorialEvent0() {
		// Each event advances from one fixed step to the next fixed step, but only after the
		// 2-second input lock of the current step has passed.
		if(m_IsAction) {
			SetTutorialState(1);
		}
	}
	public void TutorialEvent1() {
		if(m_IsAction) {
			SetTutorialState(2);
		}
	}
	public void TutorialEvent3() {
		if(m_IsAction) {
			SetTutorialState(4);
		}
	}
	public void TutorialEvent5() {
		if(m_IsAction) {
			SetTutorialState(6);
		}
	}
	public void TutorialEvent6() {
		if(m_IsAction) {
			SetTutorialState(7);
		}
	}
	public void TutorialEvent9() {
		if(m_IsAction) {
			SetTutorialState(10);
		}
	}
	public void TutorialEvent10() {
		if(m_IsAction) {
			SetTutorialState(11);
		}
	}
	public void TutorialEvent12() {
		if(m_IsAction) {
			SetTutorialState(13);
		}
	}
	public void TutorialEvent15() {
		if(m_IsAction) {
			SetTutorialState(16);
		}
	}
	public void TutorialEvent16() {
		if(m_IsAction) {
			SetTutorialState(17);
		}
	}
	public void TutorialEvent17() {
		if(m_IsAction) {
			SetTutorialState(18);
		}
	}
	public void TutorialEvent18() {
		if(m_IsAction) {
			SetTutorialState(19);
		}
	}
	public void TutorialEvent21() {
		if(m_IsAction) {
			SetTutorialState(22);
		}
	}
	public void TutorialEvent23() {
		if(m_IsAction) {
			SetTutorialState(24);
		}
	}
	public void TutorialEvent25() {
		if(m_IsAction) {
			SetTutorialState(26);
		}
	}
	public void TutorialEvent29() {
		if(m_IsAction) {
			SetTutorialState(30);
		}
	}
	public void TutorialEvent31() {
		if(m_IsAction) {
			SetTutorialState(32);
		}
	}
	public void TutorialEvent34() {
		if(m_IsAction) {
			SetTutorialState(35);
		}
	}
	public void TutorialEvent37() {
		if(m_IsAction) {
			SetTutorialState(38);
		}
	}

	public void TutorialEvent39() {
		if(m_IsAction) {
			// The final event ends the tutorial as completed rather than skipped.
			OnTutorialSkip(false);
		}
	}

	/// <summary>
	/// 돌아가기 버튼
	/// </summary>
	public void OnClickSkip() {
		// Opens a two-button confirm popup: the first callback only closes it, and the second
		// closes it and skips the tutorial.
		DontDestroy<PopupManager>.Instance.OpenPopupDefault(
			372, 380,
			() => {
				DontDestroy<PopupManager>.Instance.ClosePopup();
			},
			() => {
				DontDestroy<PopupManager>.Instance.ClosePopup();
				OnTutorialSkip(true);
			},
			"Popup_00006", "Popup_00005");
	}

	/// <summary>
	/// 튜토리얼 스킵
	/// </summary>
	public void OnTutorialSkip(bool isSkip) {
		if(isSkip) {
			// The event reported depends on isSkip; all later steps are the same for both paths.
			DontDestroy<KochavaManager>.Instance.FireEvent(KochavaManager.eEvent.Tutorial_Skip_Game, "Tutorial_Skip_Game");
		} else {
			DontDestroy<KochavaManager>.Instance.FireEvent(KochavaManager.eEvent.Tutorial_End_Game, "Tutorial_End_Game");
		}

		// Sets m_isPlayedTutorialGame, then saves the options before leaving the scene.
		Singleton<Option>.Instance.m_isPlayedTutorialGame = true;
		Singleton<Option>.Instance.Save();
		DontDestroy<TutorialMenuManager>.Instance.m_state = TutorialMenuManager.eTutorialMenuManagerState.CARD;
		DontDestroy<StateManager>.Instance.ReturnLevel_StoryMode();
	}
}
