/*
 * Shows the player's normal-rarity cards in a scrolling grid split into five grade pages, and lets
 * the player focus a card to see details and level it up. RefreshInventory fills the page lists
 * from the design table, with owned cards before unowned ones. The current page's list becomes
 * m_cardList, which the panel callback, the click handlers and the detail view all index. Clicking
 * an owned card records start and end positions for every grid child, and Update eases them over
 * about half a second before it shows the detail panel; CancelFocus runs the reverse tween. Page
 * turns and clicks only act in Ready or Focus, so input during a tween is ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardInventory : MonoBehaviour
{
	public UIDraggablePanel2 m_panelInventory;
	public SpringPanel m_springPanel;

	/// <summary>
	/// Targets of the focus tween: the focused row moves to m_topMarker's height and the row after
	/// it moves to m_botMarker's.
	/// </summary>
	public Transform m_topMarker;
	public Transform m_botMarker;
	public GameObject m_cardInfo;
	public CharInfo m_charInfo;

	/// <summary>
	/// Shown on enable and hidden at the end of Coroutine_DragAmount, so it covers the grid while
	/// the list is first built.
	/// </summary>
	public GameObject m_cover;
	public GameObject m_pagePrev;
	public GameObject m_cursorLeft;
	public UISprite m_spriteRankPrev;
	public UISprite m_spriteRankNow;
	public UISprite m_spriteRankNext;

	private Transform m_uiRoot;
	/// <summary>
	/// Index in m_cardList of the focused card. ApplyFocusCardInfo, the level-up request and the
	/// upgrade response all read the card through it, so it must stay valid while a card is
	/// focused.
	/// </summary>
	private int m_tweenPosIndex;
	/// <summary>
	/// Tween progress from 0 to 1. The call that starts a tween resets it, and Update advances it.
	/// </summary>
	private float m_tweenPosRate;
	/// <summary>
	/// After RefreshInventory this points at the current page's list in m_gradeList; during
	/// RefreshInventory it briefly holds the whole design-table group.
	/// </summary>
	private List<design.tbl_card> m_cardList;

	/// <summary>
	/// Page number from 0 to 4, used as an index into m_gradeList.
	/// </summary>
	private int m_pageIndex;

	/// <summary>
	/// Start and end positions of each grid child for the current focus, keyed by the number after
	/// ':' in the child's name, with -1 for the Title child. It is rebuilt on each new focus and
	/// reused unchanged for the return tween.
	/// </summary>
	private Dictionary<int, TweenPos> m_restoreTweenPos = new Dictionary<int, TweenPos>();
	/// <summary>
	/// Ready allows scrolling and page turns, and Focus shows the detail panel. The two Tween
	/// states are the half-second moves between them, during which clicks do nothing.
	/// </summary>
	public enum eState
	{
		Ready,
		Focus,
		TweenToFocus,
		TweenToReady,
	}

	public eState m_state { get; private set; }
	/// <summary>
	/// Progress grows by deltaTime times this value, so 2 gives a tween of half a second.
	/// </summary>
	private float m_tweenMultiplier = 2f;
	private EaseCurve.EaseType tweenEasingFunction = EaseCurve.EaseType.easeInOutQuad;

	private class TweenPos
	{
		public Vector3 fromPos;
		public Vector3 toPos;
	}

	/// <summary>
	/// Five grade pages: page 0 holds S, SS and SSS, followed by A, B, C and D. Awake creates each
	/// list once, and RefreshInventory clears and refills them.
	/// </summary>
	private List<design.tbl_card>[] m_gradeList = new List<design.tbl_card>[ 5 ];
	private Descending_Grade m_descendingGrade = new Descending_Grade();
	/// <summary>
	/// Caches the detail panel's children and creates the page lists before OnEnable fills them.
	/// </summary>
	private void Awake()
	{
		FindChild_CardInfo();
		for( int i = 0 ; i < m_gradeList.Length ; i++ )
		{
			m_gradeList[ i ] = new List<design.tbl_card>();
		}
	}

	/// <summary>
	/// Sorts the group by descending grade, then makes two passes so that each page lists owned
	/// cards first and unowned cards after, both in sorted order. A card whose grade is not one of
	/// the listed cases goes on no page.
	/// </summary>
	private void RefreshInventory()
	{
		m_cardList = Singleton<DesignTable>.instance.LoadedObjects.card.group_ids[ ( byte )Common.ECardRarityType.Normal ];
		Sort();
		// init
		for( int i = 0 ; i < m_gradeList.Length ; i++ )
		{
			m_gradeList[ i ].Clear();
		}

		// 보유카드
		for( int i = 0 ; i < m_cardList.Count ; i++ )
		{
			if( Singleton<CardInventoryManager>.instance.IsHaveCard( m_cardList[ i ].id ) )
			{
				switch( ( Common.EGradeType )m_cardList[ i ].grade )
				{
				case Common.EGradeType.S:
				case Common.EGradeType.SS:
				case Common.EGradeType.SSS:
					m_gradeList[ 0 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.A:
					m_gradeList[ 1 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.B:
					m_gradeList[ 2 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.C:
					m_gradeList[ 3 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.D:
					m_gradeList[ 4 ].Add( m_cardList[ i ] );
					break;
				}
			}
		}

		// 미보유카드
		for( int i = 0 ; i < m_cardList.Count ; i++ )
		{
			if( Singleton<CardInventoryManager>.instance.IsHaveCard( m_cardList[ i ].id ) == false )
			{
				switch( ( Common.EGradeType )m_cardList[ i ].grade )
				{
				case Common.EGradeType.S:
				case Common.EGradeType.SS:
				case Common.EGradeType.SSS:
					m_gradeList[ 0 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.A:
					m_gradeList[ 1 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.B:
					m_gradeList[ 2 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.C:
					m_gradeList[ 3 ].Add( m_cardList[ i ] );
					break;
				case Common.EGradeType.D:
					m_gradeList[ 4 ].Add( m_cardList[ i ] );
					break;
				}
			}
		}
		// Reselects the current page's list in place of the whole group assigned above.
		m_cardList = m_gradeList[ m_pageIndex ];
	}

	private UILabel m_labelName;
	private UISprite m_spriteRank;
	private UILabel m_labelRank;
	private UISprite m_spriteType;
	private UILabel m_labelType;
	private UILabel m_labelLevel;
	private UILabel m_labelCost;
	private UILabel m_labelLife;

	private UILabel m_labelValueSubject;
	private UILabel m_labelValueNumber;
	private GameObject m_range;
	private UILabel m_labelRangeNumber;
	private UILabel m_labelSkillText;
	private GameObject m_lockEffect;
	/// <summary>
	/// Caches the detail panel's labels, sprites and objects by child name, so ApplyFocusCardInfo
	/// can fill them without searching each time.
	/// </summary>
	private void FindChild_CardInfo()
	{
		m_labelName = Util.FindChildObject( m_cardInfo, "CardName" ).GetComponent<UILabel>();

		m_spriteRank = Util.FindChildObject( m_cardInfo, "RankIcon" ).GetComponent<UISprite>();
		m_labelRank = Util.FindChildObject( m_cardInfo, "RankName" ).GetComponent<UILabel>();

		m_spriteType = Util.FindChildObject( m_cardInfo, "TypeIcon" ).GetComponent<UISprite>();
		m_labelType = Util.FindChildObject( m_cardInfo, "TypeName" ).GetComponent<UILabel>();

		m_labelLevel = Util.FindChildObject( m_cardInfo, "LevelNumber" ).GetComponent<UILabel>();
		m_labelCost = Util.FindChildObject( m_cardInfo, "CostNumber" ).GetComponent<UILabel>();
		m_labelLife = Util.FindChildObject( m_cardInfo, "LifeNumber" ).GetComponent<UILabel>();

		m_labelValueSubject = Util.FindChildObject( m_cardInfo, "ValueSubject" ).GetComponent<UILabel>();
		m_labelValueNumber = Util.FindChildObject( m_cardInfo, "ValueNumber" ).GetComponent<UILabel>();

		m_range = Util.FindChildObject( m_cardInfo, "Range" );
		m_labelRangeNumber = Util.FindChildObject( m_cardInfo, "RangeNumber" ).GetComponent<UILabel>();

		m_labelSkillText = Util.FindChildObject( m_cardInfo, "SkillText" ).GetComponent<UILabel>();
		m_lockEffect = Util.FindChildObject( m_cardInfo, "LevelupLock" );
	}

	/// <summary>
	/// Each time the inventory opens, it goes back to page 0 in Ready state with the detail panel
	/// hidden. The cover stays up until the coroutine has rebuilt the grid.
	/// </summary>
	private void OnEnable()
	{
		m_pageIndex = 0;
		RefreshInventory();
		m_cardList = m_gradeList[ m_pageIndex ];
		RefreshPageIcon();
		// OnClick_Item uses the root's scale to turn grid item lengths into world units.
		m_uiRoot = GameObject.Find( "UI Root" ).transform;
		m_state = eState.Ready;
		m_cardInfo.SetActive( false );
		m_cover.SetActive( true );
		StartCoroutine( Coroutine_DragAmount() );
	}

	/// <summary>
	/// Sets the neighbouring-page controls and the previous, current and next rank icons for
	/// m_pageIndex. At either end, the missing neighbour gets an empty sprite name.
	/// </summary>
	private void RefreshPageIcon()
	{
		// Page 0 hides m_pagePrev and page 4 hides m_cursorLeft; the pages between show both.
		if( m_pageIndex == 0 )
		{
			m_pagePrev.SetActive( false );
			m_cursorLeft.SetActive( true );
		}
		else if( m_pageIndex == 4 )
		{
			m_pagePrev.SetActive( true );
			m_cursorLeft.SetActive( false );
		}
		else
		{
			m_pagePrev.SetActive( true );
			m_cursorLeft.SetActive( true );
		}

		switch( m_pageIndex )
		{
		case 0:
			m_spriteRankPrev.spriteName = string.Empty;
			m_spriteRankNow.spriteName = "Card_Rank_S";
			m_spriteRankNext.spriteName = "Card_Rank_A";
			break;
		case 1:
			m_spriteRankPrev.spriteName = "Card_Rank_S";
			m_spriteRankNow.spriteName = "Card_Rank_A";
			m_spriteRankNext.spriteName = "Card_Rank_B";
			break;
		case 2:
			m_spriteRankPrev.spriteName = "Card_Rank_A";
			m_spriteRankNow.spriteName = "Card_Rank_B";
			m_spriteRankNext.spriteName = "Card_Rank_C";
			break;
		case 3:
			m_spriteRankPrev.spriteName = "Card_Rank_B";
			m_spriteRankNow.spriteName = "Card_Rank_C";
			m_spriteRankNext.spriteName = "Card_Rank_D";
			break;
		case 4:
			m_spriteRankPrev.spriteName = "Card_Rank_C";
			m_spriteRankNow.spriteName = "Card_Rank_D";
			m_spriteRankNext.spriteName = string.Empty;
			break;
		}
	}

	/// <summary>
	/// In Ready, turns back one page with a fade and rebuilds the grid, and does nothing on page 0.
	/// In Focus, the same button closes the focus instead. During a tween it is ignored.
	/// </summary>
	public void PrevPage()
	{
		if( m_state == eState.Ready )
		{
			if( m_pageIndex > 0 )
			{
				DontDestroy<PopupManager>.instance.OpenFadeIn();
				m_pageIndex--;
				RefreshPageIcon();
				m_cardList = m_gradeList[ m_pageIndex ];
				StartCoroutine( Coroutine_DragAmount() );
			}
		}
		else if( m_state == eState.Focus )
		{
			CancelFocus();
		}
	}

	/// <summary>
	/// Works like PrevPage but forward, and stops at the last of the five pages. During the card
	/// tutorial step it also raises the tutorial cover, even when already on the last page.
	/// </summary>
	public void NextPage()
	{
		if( m_state == eState.Ready )
		{
			if ( !Singleton<Option>.instance.m_isPlayedTutorialTCG && ( DontDestroy<TutorialMenuManager>.instance != null )  && ( DontDestroy<TutorialMenuManager>.instance.m_state == TutorialMenuManager.eTutorialMenuManagerState.CARD ) )
			{
				DontDestroy<TutorialMenuManager>.instance.EnableCover();
			}

			if( m_pageIndex < m_gradeList.Length - 1 )
			{
				DontDestroy<PopupManager>.instance.OpenFadeIn();
				m_pageIndex++;
				RefreshPageIcon();
				m_cardList = m_gradeList[ m_pageIndex ];
				StartCoroutine( Coroutine_DragAmount() );
			}
		}
		else if( m_state == eState.Focus )
		{
			CancelFocus();
		}
	}

	/// <summary>
	/// Rebuilds the grid for m_cardList. After a fixed update, the panel is set up with the page's
	/// item count and ChangeIndexDelegate. At the end of the frame it is scrolled back to the
	/// start, and then the cover is lifted.
	/// </summary>
	private IEnumerator Coroutine_DragAmount()
	{
		// The count is taken before yielding, so the panel is sized for the list that was current
		// when the coroutine started.
		int gridIndex = m_cardList.Count;
		yield return new WaitForFixedUpdate();
		m_panelInventory.Init( gridIndex, 0, ChangeIndexDelegate );
		MakeDummyItem();
		yield return new WaitForEndOfFrame();
		m_panelInventory.SetDragAmount( 0f, -1, false );
		// Once the grid is ready, advances the tutorial if it is waiting at its A-rank click step.
		if ( !Singleton<Option>.instance.m_isPlayedTutorialTCG && ( DontDestroy<TutorialMenuManager>.instance != null ) && ( DontDestroy<TutorialMenuManager>.instance.m_tutorialCard.GetComponent<TutorialCard>()._state == TutorialCard.eTutorialCardState.CLICK_CARD_A_RANK ) )
		{
			DontDestroy<TutorialMenuManager>.instance.TutorialNextState();
		}
		m_cover.SetActive( false );
	}

	private void MakeDummyItem()
	{
	}

	/// <summary>
	/// Formats a current stat against its base value. Equal values print as they are. Otherwise the
	/// base is shown with the difference in a color tag: base 10 and current 13 give
	/// "10+[00FF00]3[-]", and base 10 and current 8 give "10-[00FF00]2[-]".
	/// </summary>
	private string GetStatString( uint _m_masterValue, uint _m_value )
	{
		// When the current value is lower, the unsigned subtraction wraps around. Under default
		// unchecked arithmetic, the int cast turns it back into the negative difference, so 8 - 10
		// becomes -2.
		int changeValue = ( int )( _m_value - _m_masterValue );
		string toReturn;
		if( changeValue == 0 )
		{
			toReturn = _m_value.ToString();
		}
		else if( changeValue > 0 )
		{
			toReturn = Util.StringFormat( "{0}+[00FF00]{1}[-]", _m_masterValue, changeValue );
		}
		else
		{
			toReturn = Util.StringFormat( "{0}-[00FF00]{1}[-]", _m_masterValue, changeValue * -1 ); // convert to positive -> minus
		}
		return toReturn;
	}

	/// <summary>
	/// Fills the detail panel for the card at m_tweenPosIndex. The Card object comes from the
	/// inventory manager by id, so this is only reached for owned cards. It runs again after a
	/// level-up to refresh the stats shown.
	/// </summary>
	private void ApplyFocusCardInfo()
	{
		design.tbl_card info = m_cardList[ m_tweenPosIndex ];
		Card card = Singleton<CardInventoryManager>.instance.m_cardList[ info.id ];

		// Viewing the card clears its new-card mark, and the change is saved at once.
		Singleton<NewCardCheck>.instance.Remove( card.cardID );
		Singleton<NewCardCheck>.instance.Save();

		GameObject cardIcon = Util.FindChildObject( m_cardInfo, "CardIcon" );
		// Builds the card UI under CardIcon only if it has no child named Card; otherwise the
		// existing UI is refreshed. CancelFocus and a focus switch remove that child, so each new
		// focus builds it again.
		if( Util.FindChildObject( cardIcon, "Card" ) == null )
		{
			cardIcon = cardIcon.GetComponent<CardInfo>().SetCardInfo( null, card );
			cardIcon.transform.localPosition = new Vector3( 0f, 0f, -1f );
		}
		else
		{
			cardIcon.GetComponent<CardInfo>().SetCardUI( card );
		}
		// The icon is shown three times larger while focused; CancelFocus and the focus switch set
		// it back to one.
		Util.FindChildObject( m_cardInfo, "CardIcon" ).transform.localScale = new Vector3( 3f, 3f, 3f );

		GameObject cursorSide = Util.FindChildObject( m_cardInfo, "ArrowCursor" );
		// The arrow's x position is taken from the card index modulo 4: index 6 gives 2, which
		// selects x = 90.
		int tmpIndex = m_tweenPosIndex % 4;
		float[] rotationZ = new float[] { -270f, -90f, 90f, 270f };
		Vector3 pos = cursorSide.transform.localPosition;
		pos.x = rotationZ[ tmpIndex ];
		cursorSide.transform.localPosition = pos;

		Util.Log( "card.GetCardData().card_prefix_id:" + card.GetCardData().card_prefix_id );
		// The full name is the prefix's text followed by the card's own name text.
		var data = Singleton<DesignTable>.instance.LoadedObjects.card_prefix.ids[ card.GetCardData().card_prefix_id ];
		m_labelName.text = Util.StringFormat( "{0} {1}", Singleton<DesignText>.instance.GetText( data.name ), Singleton<DesignText>.instance.GetText( card.GetCardData().name ) );

		Common.EGradeType nowGrade = ( Common.EGradeType )card.GetGrade();
		m_spriteRank.spriteName = Util.StringFormat( "Card_Rank_{0}", ( nowGrade ).ToString() );
		m_labelRank.text = Util.StringFormat( "{0} {1}", nowGrade.ToString(), Singleton<DesignText>.instance.GetText( 171 ) );

		m_spriteType.spriteName = card.GetTypeData().icon;
		m_labelType.text = Singleton<DesignText>.instance.GetText( card.GetTypeData().name );

		m_labelLevel.text = card.GetLevel().ToString();
		m_labelCost.text = GetStatString( ( uint )card.GetCardData().cost, ( uint )card.GetCost() );
		m_labelLife.text = GetStatString( card.GetCardData().hp, card.GetHP() );

		// Healing types show a different heading for the value and hide the range row.
		if( Util.ByteToBool( card.GetTypeData().is_heal ) == true )
		{
			m_labelValueSubject.text = Singleton<DesignText>.instance.GetText( 7 );
			m_range.SetActive( false );
		}
		else
		{
			m_labelValueSubject.text = Singleton<DesignText>.instance.GetText( 6 );
			m_range.SetActive( true );
		}
		m_labelValueNumber.text = GetStatString( card.GetCardData().value, card.GetValue() );

		m_labelRangeNumber.text = GetStatString( card.GetCardData().range, card.GetRange() );

		m_labelSkillText.text = card.GetSkillText( card.GetLevel() );
		// At level 99 or above, the level-up lock effect is shown.
		if( card.GetLevel() >= 99 )
		{
			m_lockEffect.SetActive( true );
		}
		else
		{
			m_lockEffect.SetActive( false );
		}

		m_charInfo.SetCharInfo( Singleton<DesignText>.instance.GetText( card.GetCardData().description ) );
	}

	/// <summary>
	/// Drives both tweens. When progress reaches 1, the state switches first, so the same pass
	/// places every child exactly at its end position instead of easing it.
	/// </summary>
	private void Update()
	{
		if( m_state == eState.TweenToFocus )
		{
			m_tweenPosRate += Time.deltaTime * m_tweenMultiplier;
			if( m_tweenPosRate >= 1f )
			{
				m_state = eState.Focus;
				// The detail panel and the tutorial step come only after the move ends, so the
				// panel does not appear over a moving grid.
				ApplyFocusCardInfo();
				m_cardInfo.SetActive( true );
				// if is Tutorial? nextState;
				if ( !Singleton<Option>.instance.m_isPlayedTutorialTCG && ( DontDestroy<TutorialMenuManager>.instance != null ) )
				{
					DontDestroy<TutorialMenuManager>.instance.TutorialNextState();
				}
			}
			Transform parent = m_panelInventory.transform;
			foreach( Transform t in parent )
			{
				if( t.gameObject.activeSelf == true )
				{
					// Only children named with one ':' and an index are moved. That index must
					// have an entry in m_restoreTweenPos, which was recorded when the focus
					// started.
					string[] names = t.name.Split( ':' );
					if( names.Length != 2 )
					{
						continue;
					}
					int index = int.Parse( names[ 1 ] );

					TweenPos tweenPos = m_restoreTweenPos[ index ];

					if( m_state == eState.Focus )
					{
						t.position = tweenPos.toPos;
					}
					else
					{
						t.position = EaseCurve.EasingFunction( tweenPos.fromPos, tweenPos.toPos, m_tweenPosRate, tweenEasingFunction );
					}
				}
			}
		}
		else if( m_state == eState.TweenToReady )
		{
			m_tweenPosRate += Time.deltaTime * m_tweenMultiplier;
			// Finishing the return re-enables the panel. OnClick_Item disabled it so the grid
			// could not be dragged during focus.
			if( m_tweenPosRate >= 1f )
			{
				m_state = eState.Ready;
				m_panelInventory.enabled = true;
			}
			Transform parent = m_panelInventory.transform;
			foreach( Transform t in parent )
			{
				if( t.gameObject.activeSelf == true )
				{
					string[] names = t.name.Split( ':' );
					if( names.Length != 2 )
					{
						continue;
					}
					int index = int.Parse( names[ 1 ] );

					TweenPos tweenPos = m_restoreTweenPos[ index ];
					if( m_state == eState.Ready )
					{
						t.position = tweenPos.fromPos;
					}
					else
					{
						// Eases back from the focused position to the recorded original one.
						t.position = EaseCurve.EasingFunction( tweenPos.toPos, tweenPos.fromPos, m_tweenPosRate, tweenEasingFunction );
					}
				}
			}
		}
	}

	/// <summary>
	/// The panel calls this to bind a grid item to a list index. Indices outside the current page
	/// are ignored and the item is left as it was. Owned cards get their Card data, unowned ones
	/// get a null card, and the item is activated in both cases.
	/// </summary>
	private void ChangeIndexDelegate( UIListItem item, int index )
	{
		if( index < 0 || index >= m_cardList.Count )
		{
			return;
		}

		CardInventoryItem card = item.cachedObject.GetComponent<CardInventoryItem>();
		design.tbl_card data = m_cardList[ index ];
		if( Singleton<CardInventoryManager>.instance.IsHaveCard( data.id ) == true )
		{
			Card card_data = Singleton<CardInventoryManager>.instance.m_cardList[ data.id ];
			card.m_cardIcon.SetCardInfo( card_data, true, false );
			if( item.cachedObject.activeSelf == false )
			{
				item.cachedObject.SetActive( true );
			}
		}
		else
		{
			card.m_cardIcon.SetCardInfo( null, false, false );
			if( item.cachedObject.activeSelf == false )
			{
				item.cachedObject.SetActive( true );
			}
		}
	}

	/// <summary>
	/// Removes the built card UI, restores the icon scale, hides the detail and character panels,
	/// and starts the return tween from 0. Destroy is deferred, which is fine here because the card
	/// UI is only rebuilt on a later focus.
	/// </summary>
	public void CancelFocus()
	{
		GameObject cardObj = Util.FindChildObject( m_cardInfo, "Card" );
		if( cardObj != null )
		{
			Destroy( cardObj );
		}
		Util.FindChildObject( m_cardInfo, "CardIcon" ).transform.localScale = Vector3.one;

		m_cardInfo.SetActive( false );
		m_charInfo.CloseCharInfo();
		m_state = eState.TweenToReady;
		m_tweenPosRate = 0f;
	}

	public void OnClick_LevelUp()
	{
		DontDestroy<PopupManager>.instance.OpenCardLevelUpBuy( Singleton<DesignText>.instance.GetText( 282 ), OnClick_LevelUpBuy );
	}

	private void OnClick_LevelUpBuy()
	{
		// With no CP the level-up request is never sent and a popup is shown instead.
		if( Singleton<Global>.instance.AccountInfo.info.cp < 1 )
		{
			DontDestroy<PopupManager>.instance.OpenPopupDefault( 226, 232, null, "Popup_00005" );
			return;
		}

		// The request uses the focused card's serial number; the response handler finds the card
		// again through m_tweenPosIndex.
		design.tbl_card data = m_cardList[ m_tweenPosIndex ];
		Card card = Singleton<CardInventoryManager>.instance.m_cardList[ data.id ];
		Util.Log( "card.m_card.serial_no:" + card.m_card.serial_no );

		ReqUpgradeCard( card.m_card.serial_no );
	}

	private void ReqUpgradeCard( long _serialNo )
	{
		DontDestroy<SendPacket>.instance.ReqUpgradeCard( _serialNo, OnResUpgradeCard );
	}

	/// <summary>
	/// Copies the upgraded account row into the focused card and redraws the detail panel with the
	/// new stats. It then replaces the purchase popup with the level-up result popup.
	/// </summary>
	private bool OnResUpgradeCard( object _oJson )
	{
		account.tbl_card _tbl_user_card = ( account.tbl_card )_oJson;

		design.tbl_card data = m_cardList[ m_tweenPosIndex ];
		Card card = Singleton<CardInventoryManager>.instance.m_cardList[ data.id ];
		card.SetTableData( _tbl_user_card );

		ApplyFocusCardInfo();
		DontDestroy<PopupManager>.instance.ClosePopup();
		DontDestroy<PopupManager>.instance.OpenCardLevelUp( card );

		return true;
	}

	public void OnClick_CharacterInfo()
	{
		m_charInfo.OpenCharInfo();
	}

	/// <summary>
	/// In Ready, a click on an owned card while the grid is still starts the focus tween; a click
	/// on an unowned card only triggers the tutorial step. In Focus, a click on another owned card
	/// in the focused row switches focus in place, and any other click closes it.
	/// </summary>
	public void OnClick_Item( GameObject _obj )
	{
		if( m_state == eState.Ready )
		{
			Vector3 force = m_panelInventory.currentMomentum;
			// Nonzero momentum means the click came during a scroll, so it is ignored.
			if( force.magnitude == 0f )
			{
				// The list index is the number after ':' in the item's name, so "x:7" gives 7.
				int _index = int.Parse( _obj.name.Split( ':' )[ 1 ] );
				design.tbl_card card = m_cardList[ _index ];

				if ( !Singleton<Option>.instance.m_isPlayedTutorialTCG && ( DontDestroy<TutorialMenuManager>.instance != null )  && ( DontDestroy<TutorialMenuManager>.instance.m_state == TutorialMenuManager.eTutorialMenuManagerState.CARD ) )
				{
					DontDestroy<TutorialMenuManager>.instance.DisableUI();
				}

				if( Singleton<CardInventoryManager>.instance.IsHaveCard( card.id ) == true )
				{
					m_tweenPosIndex = _index;
					m_panelInventory.enabled = false;
					m_restoreTweenPos.Clear();
					Transform parent = m_panelInventory.transform;
					foreach( Transform child in parent )
					{
						if( child.gameObject.activeSelf == true )
						{
							string[] names = child.name.Split( ':' );
							// Title is recorded too, with index -1, so it moves like a row above
							// row 0.
							if( names.Length != 2 && child.name.Equals( "Title" ) == false )
							{
								continue;
							}
							int index = names.Length == 2 ? int.Parse( names[ 1 ] ) : -1;
							TweenPos tweenPos = new TweenPos();
							tweenPos.fromPos = child.position;

							// A child's row is its index divided by the items per row, and
							// millimeter is the focused row. With 4 items per row and focus on
							// index 9, millimeter is 2.
							int tmpIndex = index / m_panelInventory.m_dimension;

							if( index == -1 )
							{
								tmpIndex = -1;
							}

							int millimeter = m_tweenPosIndex / m_panelInventory.m_dimension;

							// Rows up to the focused one move so that the focused row lands on
							// m_topMarker and each earlier row sits one item length higher, scaled
							// by the UI root. In the example, index 5 (row 1) ends one length
							// above the marker.
							if( tmpIndex <= millimeter )
							{
								Vector3 move = Vector3.zero;

								move.y = ( ( child.position - m_topMarker.position ).y + ( ( tmpIndex - millimeter ) * m_panelInventory.m_itemLenth ) * m_uiRoot.localScale.y );
								tweenPos.toPos = child.position - move;
							}
							else
							{
								// Rows below the focused one move so that the next row lands on
								// m_botMarker and later rows stack further down. In the example,
								// index 13 (row 3) ends on the marker.
								Vector3 move = Vector3.zero;

								move.y = ( ( child.position - m_botMarker.position ).y + ( ( tmpIndex - 1 - millimeter ) * m_panelInventory.m_itemLenth ) * m_uiRoot.localScale.y );
								tweenPos.toPos = child.position - move;
							}
							// Every active child must have a different index, because Add throws
							// on a repeated key.
							m_restoreTweenPos.Add( index, tweenPos );
						}
					}
					m_state = eState.TweenToFocus;
					m_tweenPosRate = 0f;
				}
			}
		}
		else if( m_state == eState.Focus )
		{
			int _index = int.Parse( _obj.name.Split( ':' )[ 1 ] );
			design.tbl_card card = m_cardList[ _index ];

			int currentDimension = _index / m_panelInventory.m_dimension;
			int focusDimension = m_tweenPosIndex / m_panelInventory.m_dimension;

			if( Singleton<CardInventoryManager>.instance.IsHaveCard( card.id ) == true &&
				m_tweenPosIndex != _index &&
				currentDimension == focusDimension )
			{
				m_tweenPosIndex = _index;
				GameObject cardObj = Util.FindChildObject( m_cardInfo, "Card" );
				if( cardObj != null )
				{
					// DestroyImmediate is used so that ApplyFocusCardInfo, called below, finds no
					// Card child and builds the UI for the newly chosen card.
					DestroyImmediate( cardObj );
				}
				Util.FindChildObject( m_cardInfo, "CardIcon" ).transform.localScale = Vector3.one;
				m_charInfo.CloseCharInfo();
				ApplyFocusCardInfo();
			}
			else
			{
				CancelFocus();
			}
		}
	}

	/// <summary>
	/// Orders m_cardList by descending grade value using Descending_Grade.
	/// </summary>
	public void Sort()
	{
		m_cardList.Sort( m_descendingGrade );
	}

	/// <summary>
	/// Compares grade values in reverse order, so higher values come first. The non-generic
	/// overload casts both arguments to design.tbl_card.
	/// </summary>
	public class Descending_Grade : System.Collections.IComparer, System.Collections.Generic.IComparer<design.tbl_card>
	{
		public int Compare( design.tbl_card _x, design.tbl_card _y )
		{
			return _y.grade.CompareTo( _x.grade );
		}

		public int Compare( object _x, object _y )
		{
			return Compare( ( design.tbl_card )_x, ( design.tbl_card )_y );
		}
	}
}
