/*
 * Moves a deck table between its base view and its defense, attack, heal and sub sections, and
 * keeps the card icons on it in step with the deck held by CardDeckManager. Button and card-click
 * handlers start an eased tween of the table's local position, and Update runs it. When the tween
 * ends, SetCardDetail opens the detail panel for the card in m_lCurrentUID, if any, unless the
 * tween was a return to base. IsCanDeckEquip decides whether a card may join the deck. AddCardDeck
 * and DelCardDeck create or remove icons and reflow slots, and AllCreateCardList rebuilds the
 * whole table.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 덱 테이블
/// </summary>
public class DeckTable : MonoBehaviour 
{
	GameObject m_obBase;				// 기본 위치
	GameObject m_obDefenseTable;		// 방어성 위치
	GameObject m_obAttackTable;			// 공격성 위치
	GameObject m_obHealTable;			// 보조성 위치
	GameObject m_obSubTable;			// 서브 위치
	
	Vector3 m_v3Start		= Vector3.zero;		// TrasnformTween를 위한 시작 Toransform
	Vector3 m_v3Goal		= Vector3.zero;		// TrasnformTween를 위한 목표 Toransform
	/// <summary>
	/// Acts as a speed factor: Update adds deltaTime times this to the tween time, which ends at 1,
	/// so a tween lasts about a third of a second; at 60 frames per second each frame adds about
	/// 0.05, ending after about 20 frames.
	/// </summary>
	float 	m_fDuration		= 3.0f;				// TrasnformTween를 위한 시간
	float	m_fCurrentTime;						// 현재 시간

	public bool m_IsTweenPlaying	= false;			// TrasnformTween가 시작되었는지 확인하는 flag 
	bool m_bIsMoveCard				= false;
	bool m_bIsBaseEscape			= false;			// 베이스화면인지
	/// <summary>
	/// Inventory id of the card whose details open when a tween ends; 0 means no card, and
	/// SetCardDetail then does nothing.
	/// </summary>
	long m_lCurrentUID				= 0;

	int m_iCardID					= 0;

	/// <summary>
	/// Scratch list reused by DelCardDeck and cleared at the start of each reflow.
	/// </summary>
	private List<GameObject> CardPositionList = new List<GameObject>();

	/// <summary>
	/// 삽입 할수 없는 상태값
	/// </summary>
	public enum EIsCanDeck
	{
		/// <summary>
		/// IsCanDeckEquip returns the first value whose check fails, in the order
		/// Start_And_Sub_Full, Leader_Conflict, Limit_Main_Cost, HasDeck, Need_Leader, and OK only
		/// when none do.
		/// </summary>
		OK,
		Start_And_Sub_Full,
		Leader_Conflict,
		Limit_Main_Cost,
		HasDeck, // 현재 들어가 있음
		Need_Leader // 카드 선택 중 5장인데 리더 카드가 선택이 안됨.

	}

	/// <summary>
	/// 초기화
	/// </summary>
	void Start () 
	{
		FindDeckTableObject();
	}
	
	/// <summary>
	/// 업데이트
	/// </summary>
	void Update () 
	{
		if(m_IsTweenPlaying)
		{
			// 일정 시간동안 이동
			m_fCurrentTime += Time.deltaTime * m_fDuration;

			// loca Position Transform
			transform.localPosition = EaseCurve.EasingFunction( m_v3Start, m_v3Goal, m_fCurrentTime, EaseCurve.EaseType.easeInOutQuad );
			// The last step can overshoot 1, so the position is snapped to the goal and the timer
			// reset for the next tween.
			if(m_fCurrentTime >= 1.0f)
			{
				m_IsTweenPlaying = false;
				m_fCurrentTime = 0.0f;
				transform.localPosition = m_v3Goal;

				// A return to base sets m_bIsBaseEscape, so no detail panel opens after it.
				if(!m_bIsBaseEscape)
				{
					SetCardDetail();
				}

				// While the card tutorial has not been played, a tween that finishes during one of
				// the four add or remove steps advances the tutorial.
				if(!Option.Instance.m_isPlayedTutorialTCG)
				{
					if( TutorialMenuManager.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.ADD_DECK ||
					TutorialMenuManager.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.REMOVE_DECK ||
					TutorialMenuManager.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.CLICK_ADD_CARD ||
					TutorialMenuManager.Instance.m_tutorialDeckSetting.GetComponent<TutorialDeck>()._state == TutorialDeck.eTutorialDeckState.CLICK_REMOVE_CARD )
					{
						TutorialMenuManager.Instance.TutorialNextState();
					}
				}
			}
		}
	}

	/// <summary>
	/// DeckTable 안의 오브젝트 찾기
	/// </summary>
	void FindDeckTableObject()
	{
		// The section markers are searched for under the parent object, not under this table.
		m_obBase = Util.FindChildObject(transform.parent.gameObject, "Base");
		m_obDefenseTable = Util.FindChildObject(transform.parent.gameObject, "Def");
		m_obAttackTable = Util.FindChildObject(transform.parent.gameObject, "Att");
		m_obHealTable = Util.FindChildObject(transform.parent.gameObject, "Heal");
		m_obSubTable = Util.FindChildObject(transform.parent.gameObject, "Sub");
	}

	/// <summary>
	/// 시작 Vector3, 목표 Vector3으로 
	/// </summary>
	void SetTweenPosition(Vector3 startV3, Vector3 goalV3)
	{
		// Each call restarts at time 0 from the given start, replacing any tween still running.
		m_IsTweenPlaying = true;
		m_fCurrentTime = 0.0f;
		m_v3Start = startV3;
		m_v3Goal = goalV3;
	}

	/// <summary>
	/// 뒤로 가기. 부모 단에서 호출 하는 함수 부모 단에서 호출한다.
	/// </summary>
	public void DeckTableEscape()
	{
		DeckTableBaseButton();
	}

	/// <summary>
	/// 기본
	/// </summary>
	void DeckTableBaseButton()
	{
		// Not guarded by OnButtonClickFailed, so it can restart a running tween from the current
		// position.
		m_bIsBaseEscape = true;
		SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obBase.transform.localPosition);
	}

	/// <summary>
	/// 방어형
	/// </summary>
	public void DeckTableDefenseButton()
	{
		if(OnButtonClickFailed())	return;

		// Sets the move flag as for a card already in the deck; a detail panel opens after the
		// tween only if m_lCurrentUID still holds a card from an earlier click.
		m_bIsMoveCard = true;
		m_bIsBaseEscape	= false;
		SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obDefenseTable.transform.localPosition);
	}

	/// <summary>
	/// 공격형
	/// </summary>
	public void DeckTableAttackButton()
	{
		if(OnButtonClickFailed())	return;

		m_bIsMoveCard = true;
		m_bIsBaseEscape	= false;
		SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obAttackTable.transform.localPosition);
	}

	/// <summary>
	/// 보조형
	/// </summary>
	public void DeckTableHealButton()
	{
		if(OnButtonClickFailed())	return;

		m_bIsMoveCard = true;
		m_bIsBaseEscape	= false;
		SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obHealTable.transform.localPosition);
	}

	/// <summary>
	/// 서브
	/// </summary>
	public void DeckTableSubButton()
	{
		if(OnButtonClickFailed())	return;

		m_bIsMoveCard = true;
		m_bIsBaseEscape	= false;
		SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obSubTable.transform.localPosition);
	}

	/// <summary>
	/// 버튼 클릭이 실패 했는지
	/// </summary>
	bool OnButtonClickFailed()
	{
		// Blocks section buttons while a tween runs, so a second click cannot restart it midway,
		// and whenever CardDeckSettingManager is outside its DECK state.
		if (m_IsTweenPlaying || (CardDeckSettingManager.Instance.GetState() != CardDeckSettingManager.eDeckSettingScrollListState.DECK))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 덱에 있는 카드 상세 정보 설정
	/// </summary>
	private void SetCardDetail()
	{
		if(m_lCurrentUID == 0)	return;

		// m_lCurrentUID comes from a widget name or from InsertCardToDeck, both inventory ids, and
		// is used as the inventory key.
		Card card = CardInventoryManager.Instance.m_hsInventoryList[m_lCurrentUID];
		CardDeckSettingManager.Instance.CardDetailPanel.SetActive(true);
		CardDeckSettingManager.Instance.CardDetail.SetCardDetail(card);
		
		UILabel name = Util.FindChildObject(CardDeckSettingManager.Instance.CardDetailPanel, "FullName").GetComponent<UILabel>();
		
		// The full name is the prefix text looked up through card_prefix_id, followed by a space
		// and the card's own name.
		var type = DesignTable.Instance.LoadedObjects.card_prefix.ids[ card.GetCardData().card_prefix_id ];
		name.text = Util.StringFormat("{0} {1}", DesignText.Instance.GetText(type.name), DesignText.Instance.GetText(card.GetCardData().name));
		
		// 카드 제거
		if(m_bIsMoveCard)
		{
			CardDeckSettingManager.Instance.SetState(CardDeckSettingManager.eDeckSettingScrollListState.DELECT_CARD);
		}
		// 카드 추가
		else
		{
			CardDeckSettingManager.Instance.SetState(CardDeckSettingManager.eDeckSettingScrollListState.ADD_CARD);
		}
	}

	/// <summary>
	/// 덱 테이블에 있는 카드를 받아 덱 리스트의 프리팹을 생성한다
	/// </summary>
	public void CreateCardList(string parentName, int index, Card card)
	{
		// Used by AllCreateCardList with a 1-based index per section; the icon is named
		// Card_{index}, or Card_Sub_{index} for the Sub section, and takes the local position and
		// scale of the same-named marker found under the parent object.
		GameObject parentObject = Util.FindChildObject(gameObject, parentName);
		GameObject deckCards = Instantiate(Resources.Load("UI/Prefabs/TCG/CardIcon")) as GameObject;
		deckCards.GetComponent<CardIcon>().SetCardInfo(card, true, false);
		
		Util.FindChildObject(deckCards, "Model").transform.localScale = Vector3.one * 640.0f;
		
		string cloneName = string.Empty;
		if (parentName.Equals("Sub"))
		{
			cloneName = Util.StringFormat("Card_Sub_{0}", index);
		}
		else
		{
			cloneName = Util.StringFormat("Card_{0}", index);
		}
		
		//위치 잡아주기 위한 프리팹의 Transform 을 전역 to 로컬로 바꾸고 나면 클래스 내부에서 사용하지 않는다
		Transform rigthcard = Util.FindChildObject(transform.parent.gameObject, cloneName).transform;
		deckCards.name				= cloneName;
		deckCards.transform.parent	= parentObject.transform;
		deckCards.SetActive(true);
		deckCards.transform.localPosition = rigthcard.localPosition;
		deckCards.transform.localScale = rigthcard.localScale;
		
		//카드 위젯 프리팹 만들기
		GameObject widgetCard		= Instantiate( Util.FindChildObject( transform.parent.gameObject, "Card_Widget" ) ) as GameObject;
		// The icon carries a copy of the Card_Widget template named with the inventory id;
		// DelCardDeck finds icons through this name and OnClickListCard parses it back into an id.
		widgetCard.transform.parent	= deckCards.transform;
		widgetCard.name				= card.CardData.card_inventory_id.ToString(); ;
		widgetCard.transform.localPosition = Vector3.zero;
		widgetCard.transform.localScale = Vector3.one;
		widgetCard.SetActive(true);
	}

	Transform GetPosiotionTransform(Card card, bool bDeck)
	{
		// The slot number comes from CardDeckManager's count for the card's position, main or sub;
		// this method is called only after AddStartCard or AddSubCard succeeded.
		int index = CardDeckManager.Instance.m_cmStartCard.GetPositionCount(card.GetTypeData().card_position, bDeck);
		string cloneName	= string.Empty;
		Transform rigthcard = null;
		if (bDeck)
		{
			cloneName = Util.StringFormat("Card_{0}", index);
			rigthcard = Util.FindChildObject(transform.parent.gameObject, cloneName).transform;
		}
		else
		{
			cloneName = Util.StringFormat("Card_Sub_{0}", index);
			rigthcard = Util.FindChildObject(transform.parent.gameObject, cloneName).transform;
		}

		return rigthcard;
	}
	/// <summary>
	/// 카드쪽에서 추가 버튼을 클릭해 카드를 덱으로 옮긴다.
	/// </summary>
	public void AddCardDeck(Card card, bool bSubMoveStartDeckScene)
	{
		// A card already in the deck leaves the table unchanged and also skips the escape at the
		// end.
		if(CardDeckManager.Instance.m_cmStartCard.HasCard(card.CardData.card_inventory_id))	{ return; }

		//Start에 넣으려는 카드가 있고 && 넣어서 
		if( card != null && !CardDeckManager.Instance.m_cmStartCard.IsStartFull(card) && CardDeckManager.Instance.m_cmStartCard.GetStartCount() < 6 )
		{
			// The card goes to the main deck while IsStartFull is false and fewer than 6 main
			// cards exist; otherwise it goes to the sub deck if there is room, and if neither has
			// room nothing is added.
			if( CardDeckManager.Instance.m_cmStartCard.AddStartCard(card) )
			{
				// Main-deck icons are grouped under Defense, Attack or Heal by the card's position
				// type.
				GameObject parentObject = null;
				//parentObject를 찾기
				if(card.GetTypeData().card_position == (int)CardDeckManager.eType.eDefense)
				{
					parentObject = Util.FindChildObject(gameObject, "Defense");
				}
				else if(card.GetTypeData().card_position == (int)CardDeckManager.eType.eAttack)
				{
					parentObject = Util.FindChildObject(gameObject, "Attack");
				}
				else if(card.GetTypeData().card_position == (int)CardDeckManager.eType.eHeal)
				{
					parentObject = Util.FindChildObject(gameObject, "Heal");
				}

				GameObject deckCards = Instantiate( Resources.Load( "UI/Prefabs/TCG/CardIcon" ) ) as GameObject;
				deckCards.GetComponent<CardIcon>().SetCardInfo(card, true, false);

				Util.FindChildObject(deckCards, "Model").transform.localScale = Vector3.one * 640.0f;

				Transform rigthcard = GetPosiotionTransform(card, true);

				deckCards.name				= rigthcard.name;
				deckCards.transform.parent	= parentObject.transform;
				deckCards.SetActive(true);
				deckCards.transform.localPosition = rigthcard.localPosition;
				deckCards.transform.localScale = rigthcard.localScale;

				//카드 위젯 프리팹 만들기
				GameObject widgetCard		= Instantiate( Util.FindChildObject( transform.parent.gameObject, "Card_Widget" ) ) as GameObject;
				widgetCard.transform.parent	= deckCards.transform;
				widgetCard.name				= card.CardData.card_inventory_id.ToString();
				widgetCard.transform.localPosition = Vector3.zero;
				widgetCard.transform.localScale = Vector3.one;
				widgetCard.SetActive(true);
			}
		}
		else if( !CardDeckManager.Instance.m_cmStartCard.IsSubFull() )
		{
			if(CardDeckManager.Instance.m_cmStartCard.AddSubCard(card))
			{
				GameObject parentObject = Util.FindChildObject(gameObject, "Sub");
				GameObject deckCards = Instantiate( Resources.Load( "UI/Prefabs/TCG/CardIcon" ) ) as GameObject;
				deckCards.GetComponent<CardIcon>().SetCardInfo(card, true, false);

				Util.FindChildObject(deckCards, "Model").transform.localScale = Vector3.one * 640.0f;

				Transform rigthcard = GetPosiotionTransform(card, false);

				deckCards.name				= rigthcard.name;
				deckCards.transform.parent	= parentObject.transform;
				deckCards.SetActive(true);
				deckCards.transform.localPosition = rigthcard.localPosition;
				deckCards.transform.localScale = rigthcard.localScale;

				//카드 위젯 프리팹 만들기
				GameObject widgetCard		= Instantiate( Util.FindChildObject( transform.parent.gameObject, "Card_Widget" ) ) as GameObject;
				widgetCard.transform.parent	= deckCards.transform;
				widgetCard.name				= card.CardData.card_inventory_id.ToString();
				widgetCard.transform.localPosition = Vector3.zero;
				widgetCard.transform.localScale = Vector3.one;
				widgetCard.SetActive(true);
			}
		}

		// Unless the caller passes true, the card-setting manager's escape runs after every call
		// that gets past the duplicate check, whether or not a card was added.
		if(!bSubMoveStartDeckScene)
		{
			CardDeckSettingManager.Instance.OnClickEscape();
		}
	}

	/// <summary>
	/// 카드쪽에서 삭제 버튼을 클릭해 카드를 덱에서 없앤다.
	/// </summary>
	public void DelCardDeck(Card card, bool bStart)
	{
		// Only a card that RemoveCard accepts has its icon removed; a null card or a refused
		// removal still reaches the escape below.
		if(card != null)
		{
			//Start와 sub 에서 지워준다
			if( CardDeckManager.Instance.m_cmStartCard.RemoveCard(card.CardData.card_inventory_id) )
			{
				//지울 카드 찾기
				GameObject destroyCardWidget = Util.FindChildObject( this.gameObject, card.CardData.card_inventory_id.ToString() );

				//그 위젯의 부모
				GameObject destroyCard = destroyCardWidget.transform.parent.gameObject;

				//옮겨지고 나서 부모 오브젝트
				GameObject parentObject = destroyCard.transform.parent.gameObject;

				//테이블에서 위치 잡아주기 Start 라면 앞에서 무적권 나오니 0을 리턴한 것 뒤로 갈수록 1씩 증가한 값을 리턴
				GameObject tableObject = Util.FindChildObject( this.gameObject.transform.parent.gameObject, "DeckTableSelectPosition" );

				//카운트와 이름
				int index = 0;
				string fileName = string.Empty;

				//start 라면 index가 0이 뜰텐데 그래선 안됨
				if(  parentObject.name.Equals("Sub") )
				{
					// Adding 1 to the count requested after the removal makes the search cover one
					// slot number more than that count.
					index = CardDeckManager.Instance.m_cmStartCard.GetPositionCount(0, false) + 1;
					fileName = "Card_Sub_{0}";
				}
				else
				{
					index = CardDeckManager.Instance.m_cmStartCard.GetPositionCount(card.GetTypeData().card_position, true) + 1;
					fileName = "Card_{0}";
				}

				//위치 바꿔 주는 부분
				CardPositionList.Clear();

				// Collects, in slot order, the icons numbered 1 to index that exist in the
				// section.
				for (int i = 0; i < index; i++)
				{
					GameObject group = Util.FindChildObject(parentObject, Util.StringFormat(fileName, i + 1));

					if (group != null)
					{
						CardPositionList.Add(group);
					}
				}

				//지울 prefab 찾아 지우기
				for(int i= 0; i< CardPositionList.Count; i++)
				{
					if(CardPositionList[i].name.Equals( destroyCard.name ))
					{
						GameObject searchCard = CardPositionList[i];
						CardPositionList.RemoveAt(i);
						// DestroyImmediate removes the icon at once, unlike Destroy, which waits
						// until the end of the frame.
						DestroyImmediate(searchCard);
						break;
					}
				}

				//이동 하기
				for(int i= 0; i< CardPositionList.Count; i++)
				{
					// Remaining icons are renumbered from 1 and moved to the matching marker under
					// DeckTableSelectPosition; with Card_1, Card_2 and Card_3 and Card_2 removed,
					// Card_3 becomes Card_2 and takes the second slot.
					string fileNameString = Util.StringFormat( fileName, i + 1 );
					CardPositionList[i].name	 = fileNameString;	// 이름

					GameObject rightCard =	Util.FindChildObject(tableObject, fileNameString);
					CardPositionList[i].transform.localPosition = rightCard.transform.localPosition;
				}
			}
		}

		if(!bStart)
		{
			CardDeckSettingManager.Instance.OnClickEscape();
		}
	}

	/// <summary>
	/// 카드를 클릭해 왼쪽의 정보창에 출력한다.
	/// UIButton 형 변수가 GameObject 형변수를 반환하므로 리턴을 유지한다
	/// </summary>
	public void OnClickCard( GameObject obj )
	{
	}

	/// <summary>
	/// 왼쪽의 리스트에 있는 카드를 클릭해 카드 정보창에 출력한다.
	/// </summary>
	/// <param name="inRigthObject">클릭한 대상 에셋</param>
	public void OnClickListCard( GameObject inRigthObject)
	{
		// 스크롤 버튼 누르고 애니메이션 중일 때 누르는 현상 방지
		if(inRigthObject != null && !m_IsTweenPlaying )
		{
			// The clicked object's name is the inventory id; a name that is not a number makes
			// long.Parse throw FormatException. The id is stored before the checks below.
			m_lCurrentUID = long.Parse(inRigthObject.name);
			Card card = CardInventoryManager.Instance.m_hsInventoryList[m_lCurrentUID];

			// A card reported as eAlready_In_SubDeck gets no tween and no info display.
			if(card == null || CardDeckManager.Instance.m_cmStartCard.GetCardIsStart(card) == (int)CardDeckManager.eIsStartCard.eAlready_In_SubDeck)
			{
				return;
			}

			// True for any card already placed, so the detail panel opened when the tween ends
			// switches the manager to DELECT_CARD; a card not yet placed leads to ADD_CARD.
			m_bIsMoveCard = CardDeckManager.Instance.m_cmStartCard.GetCardIsStart( card ) != (int)CardDeckManager.eIsStartCard.eNone;
			m_bIsBaseEscape	= false;

			//중복되지 않을 떄 카드가 넣어진 상태가 아울 때 서브덱이 아닐때 들어감.
			if( CardDeckManager.Instance.m_cmStartCard.GetCardIsStart( card ) == (int)CardDeckManager.eIsStartCard.eNone )
			{
				// A card not in the deck moves the table to the section for its position type. A
				// sub-deck card moves it to the sub section instead. Any other state leaves the
				// table where it is but still shows the card info below.
				if(card.GetTypeData().card_position == (int)CardDeckManager.eType.eDefense)
				{
					SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obDefenseTable.transform.localPosition);
				}
				else if(card.GetTypeData().card_position == (int)CardDeckManager.eType.eAttack)
				{
					SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obAttackTable.transform.localPosition);
				}
				else if(card.GetTypeData().card_position == (int)CardDeckManager.eType.eHeal)
				{
					SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obHealTable.transform.localPosition);
				}
			}
			// 서브덱에 카드가 들어있을 때
			else if( CardDeckManager.Instance.m_cmStartCard.GetCardIsStart( card ) == (int)CardDeckManager.eIsStartCard.eSubDeck )
			{
				SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obSubTable.transform.localPosition);
			}

			//오른쪽 부분에 출력
			CardDeckSettingManager.Instance.SetCurrentCardInfo(inRigthObject, card, false);
		}
	}

	/// <summary>
	/// 받아온 카드가 덱에 들어갈 수 있는지 반환
	/// </summary>
	private bool HasDeck(Card card)
	{
		// A card counts as already decked if it is in the current deck or has a deck id other than
		// 0 and other than the last used deck; a deck id of 0 or equal to the last used deck lets
		// it be added.
		if (CardDeckManager.Instance.m_cmStartCard.HasCard(card.CardData.card_inventory_id))
		{
			return true;
		}

		if (card.CardData.card_deck_id == 0)
		{
			return false;
		}

		if (CardDeckManager.Instance.m_cmStartCard.m_cmDeckInfo.m_last_used_deck_id == card.CardData.card_deck_id)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// 받아온 카드가 덱에 들어갈 수 있는 조건을 확인
	/// </summary>
	public EIsCanDeck IsCanDeckEquip(Card card)
	{
		// Either main limit, IsStartFull for this card or 6 main cards, only blocks when the sub
		// deck is full too, since the card can otherwise go to the sub deck.
		if (CardDeckManager.Instance.m_cmStartCard.IsStartFull(card) || CardDeckManager.Instance.m_cmStartCard.GetStartCount() == 6)
		{
			if (CardDeckManager.Instance.m_cmStartCard.IsSubFull())
			{
				return EIsCanDeck.Start_And_Sub_Full;
			}
		}

		if (card.IsLeader() && CardDeckManager.Instance.m_cmStartCard.HasLeaderCard())
		{
			return EIsCanDeck.Leader_Conflict;
		}

		// Cost is checked only while the main count is 11 or fewer; with a maximum of 50, a
		// current cost of 45 and a card costing 6, 45 + 6 = 51 exceeds it.
		if (CardDeckManager.Instance.m_cmStartCard.GetStartCount() <= 11 &&
			CardDeckManager.Instance.m_cmStartCard.GetCurrentDeckCost() + card.GetCost() > DesignCommonValue.Instance.GetValue(Common.ECommonValue.Card_Deck_Max_Cost))
		{
			return EIsCanDeck.Limit_Main_Cost;
		}

		if (HasDeck(card))
		{
			return EIsCanDeck.HasDeck;
		}

		// With exactly 5 main cards and no leader among them, a non-leader card is rejected.
		if (CardDeckManager.Instance.m_cmStartCard.GetStartCount() == 5 &&
			!CardDeckManager.Instance.m_cmStartCard.HasLeaderCard() && !card.IsLeader())
		{
			return EIsCanDeck.Need_Leader;
		}

		return EIsCanDeck.OK;
	}

	/// <summary>
	/// 카드를 덱에 넣는다.
	/// </summary>
	private void InsertCardToDeck(GameObject inRigthObject, Card card)
	{
		// Makes the same main-or-sub choice as AddCardDeck but changes no deck data. It records
		// the card, tweens the table to the section where the card would go, and passes it to
		// SetCurrentCardInfo with true before closing the grade and type filters.
		if (CardDeckManager.Instance.m_cmStartCard.IsStartFull(card) || CardDeckManager.Instance.m_cmStartCard.GetStartCount() == 6)
		{
			if (!CardDeckManager.Instance.m_cmStartCard.IsSubFull())
			{
				m_lCurrentUID = card.CardData.card_inventory_id;
				m_bIsMoveCard = true;
				m_bIsBaseEscape = false;
				SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obSubTable.transform.localPosition);

				CardDeckSettingManager.Instance.SetCurrentCardInfo(inRigthObject, card, true);
				CardDeckSettingManager.Instance.CardScrollList.CloseFillterGrade();
				CardDeckSettingManager.Instance.CardScrollList.CloseFillterType();
				return;
			}
		}

		m_lCurrentUID = card.CardData.card_inventory_id;
		m_bIsMoveCard = true;
		m_bIsBaseEscape = false;

		if (card.GetTypeData().card_position == (int)CardDeckManager.eType.eDefense)
		{
			SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obDefenseTable.transform.localPosition);
		}
		else if (card.GetTypeData().card_position == (int)CardDeckManager.eType.eAttack)
		{
			SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obAttackTable.transform.localPosition);
		}
		else if (card.GetTypeData().card_position == (int)CardDeckManager.eType.eHeal)
		{
			SetTweenPosition(new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), m_obHealTable.transform.localPosition);
		}

		CardDeckSettingManager.Instance.SetCurrentCardInfo(inRigthObject, card, true);
		CardDeckSettingManager.Instance.CardScrollList.CloseFillterGrade();
		CardDeckSettingManager.Instance.CardScrollList.CloseFillterType();
	}

	/// <summary>
	/// 사용 가능한 카드를 클릭했을시 작동한다.
	/// </summary>
	public void OnClickCardDeckList(GameObject inRigthObject, Card card)
	{
		// Ignored while a tween runs; each rejection from IsCanDeckEquip is logged and shown in a
		// default popup with its own text ids, and only OK goes on to InsertCardToDeck.
		if (card != null && !m_IsTweenPlaying)
		{
			switch (IsCanDeckEquip(card))
			{
				case EIsCanDeck.Start_And_Sub_Full:
					Util.Log("메인덱과 서브덱이 꽉 차있음");
					PopupManager.Instance.OpenPopupDefault(149, 150, null, "Popup_00005");
					break;
				case EIsCanDeck.Leader_Conflict:
					Util.Log("해당 카드가 리더카드이고 메인덱에 리더 카드가 있으면");
					PopupManager.Instance.OpenPopupDefault(149, 151, null, "Popup_00005");
					break;
				case EIsCanDeck.Limit_Main_Cost:
					Util.Log("메인덱 코스트 제한에 걸리면");
					PopupManager.Instance.OpenPopupDefault(149, 152, null, "Popup_00005");
					break;
				case EIsCanDeck.HasDeck:
					Util.Log("덱에 들어가 있는 카드이면");
					PopupManager.Instance.OpenPopupDefault(149, 153, null, "Popup_00005");
					break;
				case EIsCanDeck.Need_Leader:
					Util.Log("현재 선택 카드가 5장이고 리더 카드가 선택 안되어 있으면");
					PopupManager.Instance.OpenPopupDefault(149, 154, null, "Popup_00005");
					break;
				case EIsCanDeck.OK:
					InsertCardToDeck(inRigthObject, card);
					break;
			}
		}
	}

	public int GetDeckIndex()
	{
		// The value last passed to AllCreateCardList; 0 before any rebuild.
		return m_iCardID;
	}

	/// <summary>
	/// 테이블에 덱에 있는 모든 카드를 다시 그려준다.
	/// </summary>
	public void AllCreateCardList(int inindex)
	{
		int defense = 0;
		int attack = 0;
		int heal = 0;
		int sub = 0;

		FindDeckTableObject();
		// Clears the old icons first so the rebuild does not add to the existing layout.
		CancelCurrentDeck();

		m_iCardID = inindex;

		// Deck slots 0 to 5 are main cards and later slots are sub cards; each section numbers its
		// own cards from 1, so slots holding defense, attack, defense become Defense Card_1,
		// Attack Card_1 and Defense Card_2. Empty slots are skipped without taking a number.
		for (int i = 0; i < CardDeckManager.Instance.m_cmStartCard.m_cmDeckInfo.m_arrCard.Count; i++)
		{
			Card card = CardDeckManager.Instance.m_cmStartCard.GetCard(i);
			if (card != null)
			{
				if (i < 6)
				{
					if (card.GetTypeData().card_position == (int)CardDeckManager.eType.eDefense)
					{
						defense++;
						CreateCardList("Defense", defense, card);
					}
					else if (card.GetTypeData().card_position == (int)CardDeckManager.eType.eAttack)
					{
						attack++;
						CreateCardList("Attack", attack, card);
					}
					else if (card.GetTypeData().card_position == (int)CardDeckManager.eType.eHeal)
					{
						heal++;
						CreateCardList("Heal", heal, card);
					}
				}
				else
				{
					sub++;
					CreateCardList("Sub", sub, card);
				}
			}
		}
	}

	/// <summary>
	/// 테이블에 현재 설정되있는 모든 카드를 제거한다
	/// </summary>
	public void CancelCurrentDeck()
	{
		// Destroy removes every icon under the four section groups at the end of the frame rather
		// than at once.
		foreach (Transform cards in Util.FindChildObject(gameObject, "Defense").transform)
		{
			Destroy(cards.gameObject);
		}

		foreach (Transform cards in Util.FindChildObject(gameObject, "Attack").transform)
		{
			Destroy(cards.gameObject);
		}

		foreach (Transform cards in Util.FindChildObject(gameObject, "Heal").transform)
		{
			Destroy(cards.gameObject);
		}

		foreach (Transform cards in Util.FindChildObject(gameObject, "Sub").transform)
		{
			Destroy(cards.gameObject);
		}
	}
}
