/*
 * Handles pointer input during play with a raycast from this object's own Camera. On press, the
 * raycast picks the card that starts a drag. During the hold, it tracks which card the target
 * cursor sits over and whether to open the card detail view. On release, it decides whether a
 * target is set. Input is ignored after play ends, in three turn states during a revenge, while a
 * tutorial step holds the screen, and during attack performances. A press on a card also hands
 * that card to TCGTouchCursor on the same object, which draws the drag arrow.
 */
using UnityEngine;
using design;

/// <summary>
/// TCGシーンの入力管理クラス
/// </summary>
public class TCGTouch : SingletonMonoBehaviour<TCGTouch>
{
	private RaycastHit hit;
	private Ray ray;
	/// <summary>
	/// Set only when a press lands on an allowed card, and cleared neither on release nor on a
	/// press elsewhere, so a later hold still compares against that card.
	/// </summary>
	public GameObject objCard;
	/// <summary>
	/// Seconds the pointer has stayed on objCard; reset when it passes 0.5 and on every release.
	/// </summary>
	public float detailTimer;
	public GameObject selectGameObject { get { return objCard; } set { objCard = value; } }
	public float m_drawHoldTime { get { return detailTimer; } set { detailTimer = value; } }
	
	void Update()
	{
		if (TCGManager.Instance.bEndPlay) return;
		
		// リベンジターンは入力受付なし
		if( TCGManager.Instance.isRevenge )
		{
			// With a revenge active, input still works in any play state other than these three.
			if( TCGManager.Instance.playState == TCGManager.ePlayState.ENEMY_TURN ||
				TCGManager.Instance.playState == TCGManager.ePlayState.ENEMY_REVENGE_TURN ||
				TCGManager.Instance.playState == TCGManager.ePlayState.PLAYER_REVENGE_TURN )
				return;
		}
		
		// チュートリアル終了しているか
		if( !Option.Instance.m_isPlayedTutorialTCG )
		{
			if( TutorialManager.Instance.bTutorial )
				return;
		}
		
		
		// This range test depends on the declaration order of ePlayingState: any state declared
		// between the two bounds also blocks input.
		if( TCGManager.Instance.playingState >= TCGManager.ePlayingState.ATTACK_PERFORMANCE &&
			TCGManager.Instance.playingState <= TCGManager.ePlayingState.ATTACK_DAMAGE_PERFORMANCE )
			return;
		
		if( TCGManager.Instance.state == TCGManager.eState.PLAY )
		{
			// 左クリック
			if( Input.GetButtonDown("Fire1") )
			{
				ray = camera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
					if( TCGManager.Instance.bDetailState )
					{
						if( hit.transform.gameObject.name.Equals("DetailCard") )
						{
							// 詳細カード情報の場所をクリックした場合閉じる
							TCGManager.Instance.CloseCardDetailInfo();
							return;
						}
					}
					
					// カードをクリックした場合
					if( hit.transform.gameObject.GetComponent<CardBlock>() != null )
					{
						// While the tutorial is unfinished, a card the tutorial does not allow is
						// ignored entirely, leaving the cursors and objCard as they were.
						if( !Option.Instance.m_isPlayedTutorialTCG && !TutorialManager.Instance.IsTutorialPlayCard(hit.transform.gameObject.GetComponent<CardBlock>().card.GetCardData().id) )
						{
							return;
						}
						
						
						TCGManager.Instance.SetStartCursor(hit.transform.gameObject);
						transform.GetComponent<TCGTouchCursor>().SetStartPosition(hit.transform.gameObject);
						
						// 詳細カード情報用オブジェクトの設定
						objCard = hit.transform.gameObject;
					}
					else
					{
						TCGManager.Instance.SetStartCursor(null);
					}
				}
			}
			
			// ドラッグ
			if( Input.GetButton("Fire1") )
			{
				// On the press frame GetButton is also true, so this block runs right after the
				// press handling in the same frame.
				ray = camera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
					if( objCard != null && !objCard.Equals(hit.transform.gameObject) )
					{
						if( !TCGManager.Instance.bDetailState )
						{
							TCGManager.Instance.CloseCardDetailInfo();
						}
					}
					else if( objCard != null && objCard.Equals(hit.transform.gameObject) )
					{
						if( Option.Instance.m_isPlayedTutorialTCG )
						{
							// 詳細カード情報の表示
							detailTimer += Time.deltaTime;
							// Holding on the same card for more than half a second opens its
							// details and restarts the timer, so a continued hold opens them again
							// after each further half second.
							if( detailTimer > 0.5f )
							{
								detailTimer = 0;
								TCGManager.Instance.OpenCardDetailInfo(objCard.GetComponent<CardBlock>().card);
							}
						}
						else if( !Option.Instance.m_isPlayedTutorialTCG && TutorialManager.Instance.currentState == 2 )
						{
							// 詳細カード情報の表示
							detailTimer += Time.deltaTime;
							if( detailTimer > 0.5f )
							{
								detailTimer = 0;
								TutorialManager.Instance.DisabledChapter(true);
								TCGManager.Instance.OpenCardDetailInfo(objCard.GetComponent<CardBlock>().card);
							}
						}
					}
				}
				else
				{
					TCGManager.Instance.CloseCardDetailInfo();
				}
				
				// バトル場解除
				if( TCGManager.Instance.startArea == null )
					return;
				
				// Cursors move only after a press on a card has set startArea. Hovering the start
				// card clears the current cursor, and another card moves it there. The current
				// endArea's card is left as is.
				if (Physics.Raycast(ray, out hit))
				{
					// カードの上、またはバトル場の上か
					if( hit.transform.gameObject.GetComponent<CardBlock>() != null )
					{
						if( !Option.Instance.m_isPlayedTutorialTCG && !TutorialManager.Instance.IsTutorialPlayCard(hit.transform.gameObject.GetComponent<CardBlock>().card.GetCardData().id) )
						{
							return;
						}
						
						// スタート地点の場合
						if( hit.transform.gameObject.Equals(TCGManager.Instance.startArea.GetBattleCardParentGameObject()) )
						{
							TCGManager.Instance.SetCurrentCursor(null);
						}
						// スタート地点以外の場合
						else if( TCGManager.Instance.endArea == null || !hit.transform.gameObject.Equals(TCGManager.Instance.endArea.GetBattleCardParentGameObject()) )
						{
							// 待機状態なら解除する
							if( TCGManager.Instance.endArea != null && !hit.transform.gameObject.Equals(TCGManager.Instance.endArea.GetBattleCardParentGameObject()) )
							{
								// Moving onto a card other than the one held as the end area
								// releases that area's battle-card state before the cursor moves
								// on.
								TCGManager.Instance.SetBattleCard(TCGManager.Instance.endArea, false);
							}
							
							if( !TCGManager.Instance.SetCurrentCursor(hit.transform.gameObject) )
							{
								// 通常カードの場所でない場合のみ、ターゲットカーソルを消す
								TCGManager.Instance.SetCurrentCursor(null);
							}
						}
					}
					else
					{
						if( TCGManager.Instance.endArea != null )
						{
							TCGManager.Instance.SetAllSelectTarget("Card_Target", false);
						}
						
						TCGManager.Instance.SetCurrentCursor(null);
					}
				}
				else
				{
					TCGManager.Instance.SetCurrentCursor(null);
				}
			}
			
			// 左クリックを離した
			if( Input.GetButtonUp("Fire1") )
			{
				if( TCGManager.Instance.bDetailState )
				{
					detailTimer = 0;
				}
				else
				{
					detailTimer = 0;
					TCGManager.Instance.CloseCardDetailInfo();
				}
				
				// play待機状態にする
				if( TCGManager.Instance.playingState != TCGManager.ePlayingState.DETAIL_CARD_INFO )
				{
					// DETAIL_CARD_INFO survives the release so the detail view stays open; any
					// other state goes back to PLAY_WAIT.
					TCGManager.Instance.SetPlayingState(TCGManager.ePlayingState.PLAY_WAIT);
				}
				
				ray = camera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
					// Both highlight groups are cleared before deciding on the drop, so a failed
					// or empty drop leaves no highlight behind.
					TCGManager.Instance.SetAllSelectTarget("Card_Alpha", false);
					TCGManager.Instance.SetAllSelectTarget("Card_Target", false);
					
					// カードの上、またはバトル場の上か
					if( hit.transform.gameObject.GetComponent<CardBlock>() != null )
					{
						// バトル場じゃない場合
						if( TCGManager.Instance.startArea != null && !hit.transform.gameObject.Equals(TCGManager.Instance.startArea.GetBattleCardParentGameObject()) )
						{
							if( !Option.Instance.m_isPlayedTutorialTCG && !TutorialManager.Instance.IsTutorialPlayCard(hit.transform.gameObject.GetComponent<CardBlock>().card.GetCardData().id) )
							{
								return;
							}
							
							// A successful target moves play to SELECT_TARGET_CARD; a failed one
							// clears the target, start and current cursors together.
							if( TCGManager.Instance.SetTargetCursor(hit.transform.gameObject) )
							{
								// Tutorail
								if( !Option.Instance.m_isPlayedTutorialTCG )
								{
									TutorialManager.Instance.bTutorial = true;							// ターゲット選択時はタッチ不可
									if( TutorialManager.Instance.currentState == 4 ||
										TutorialManager.Instance.currentState == 19 ||				// 数字を見ようとした時
										TutorialManager.Instance.currentState == 30 ||				// キャラを見ようとした時
										TutorialManager.Instance.currentState == 38 )
									{
										TutorialManager.Instance.DisabledChapter();	// 軽減を向いているのでキャラクリックでもトグル解除できるようにする
									}
								}
								
								// ターゲットカードがセットできた
								TCGManager.Instance.SetPlayingState(TCGManager.ePlayingState.SELECT_TARGET_CARD);
							}
							else
							{
								// ターゲットカードのセットに失敗した場合、カーソルをクリアする
								TCGManager.Instance.SetTargetCursor(null);
								TCGManager.Instance.SetStartCursor(null);
								TCGManager.Instance.SetCurrentCursor(null);
							}
						}
						else
						{
							// Releasing over the start card itself, or with no start set, drops
							// the drag without a target.
							TCGManager.Instance.SetStartCursor(null);
							TCGManager.Instance.SetCurrentCursor(null);
						}
					}
					else
					{
						// カード上でない場合
						TCGManager.Instance.SetStartCursor(null);
						TCGManager.Instance.SetCurrentCursor(null);
					}
				}
				else
				{
					// 何も上に乗っていない場合
					TCGManager.Instance.SetStartCursor(null);
					TCGManager.Instance.SetCurrentCursor(null);
				}

			}
		}
	}
}
