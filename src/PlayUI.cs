/*
 * Drives the battle screen's turn indicators: the player-turn panel with its cost label and
 * turn-off button, the enemy-turn panel, and the normal and revenge time-out bars. Child objects
 * are looked up once in OnAwake and all hidden, so nothing shows until SetTurnUI or
 * SetRevengeTurnUI runs. Both click handlers first check the end-of-play flag. While the tutorial
 * is unfinished, they let through only the tutorial states that teach them, and advance those
 * states before acting.
 */
using UnityEngine;

public class PlayUI : SingletonMonoBehaviour<PlayUI>
{
	GameObject						m_playerTurnObject;
	GameObject						m_enemyTurnObject;
	GameObject						m_revengeTimeOutBarObject;
	GameObject						m_timeOutBarObject;
	GameObject						m_timeOutBarCloseObject;
	
	UILabel							m_playerTurnCurrentCostLabel;
	TweenScale						m_tweenScale;
	
	
	protected override void OnAwake()
	{
		FindObject();
	}
	
	void Update()
	{
	}
	
	void FindObject()
	{
		m_playerTurnObject = Util.FindChildObject(this.gameObject, "PlayerTurn");
		m_enemyTurnObject = Util.FindChildObject(this.gameObject, "EnemyTurn");
		m_revengeTimeOutBarObject = Util.FindChildObject(this.gameObject, "RevengeTimeOutBar");
		m_timeOutBarObject = Util.FindChildObject(this.gameObject, "TimeOutBar");
		
		// The Close object is searched for under the time-out bar, so that bar has to be found
		// first.
		m_timeOutBarCloseObject = Util.FindChildObject(m_timeOutBarObject, "Close");
		
		m_playerTurnCurrentCostLabel = Util.FindChildObject(m_playerTurnObject, "Label_Cost").GetComponent<UILabel>();
		m_tweenScale = Util.FindChildObject(m_playerTurnObject, "Button_TurnOff").GetComponent<TweenScale>();
		
		m_playerTurnObject.SetActive(false);
		m_enemyTurnObject.SetActive(false);
		m_revengeTimeOutBarObject.SetActive(false);
		m_timeOutBarObject.SetActive(false);
	}
	
	public void SetTurnUI(bool bPlay)
	{
		if( bPlay )
		{
			m_playerTurnObject.SetActive(true);
			m_enemyTurnObject.SetActive(false);
			m_timeOutBarObject.SetActive(true);
			m_timeOutBarCloseObject.SetActive(false);
			
			// ターンオフ順番指示
			if(	TCGManager.Instance.IsUseCard() == false )
			{
				// 出せるカードがない場合
				SetCanotUseCard(true);
			}
			else
			{
				// 出せるカードがある場合
				SetCanotUseCard(false);
			}
		}
		else
		{
			m_playerTurnObject.SetActive(false);
			m_enemyTurnObject.SetActive(true);
			
			// 相手ターン中はターンオフできなくする
			m_timeOutBarCloseObject.SetActive(true);
		}
		
		// Both branches end by hiding the revenge bar, undoing an earlier SetRevengeTurnUI.
		m_revengeTimeOutBarObject.SetActive(false);
	}
	
	public void SetRevengeTurnUI()
	{
		// リベンジターンの間に各ターンのUIが表示されるのがおかしくなるため無くす
		m_revengeTimeOutBarObject.SetActive(true);
		m_timeOutBarObject.SetActive(false);
	}
	
	// ターンオフボタン
	public void OnClick_TurnOff()
	{
		if( TCGManager.Instance.bEndPlay )
			return;
		
		// チュートリアル終了していない場合、チュートリアルで説明しているステート以外はターンオフできない
		if( !Option.Instance.m_isPlayedTutorialTCG )
		{
			if( TutorialManager.Instance.currentState != 11 &&
				TutorialManager.Instance.currentState != 24 &&
				TutorialManager.Instance.currentState != 32 )
				return;
		}
		
		// Only states 11, 24 and 32 get here during the tutorial; each is moved to the next state
		// before the turn ends, so 24 becomes 25.
		if( !Option.Instance.m_isPlayedTutorialTCG )
		{
			// 「行動ターンを軽減で終了」を見ようしたら「行動ターンを軽減で終了」チュートリアルを表示する
			if( TutorialManager.Instance.currentState == 11 )
			{
				TutorialManager.Instance.SetTutorialState(12);
			}
			else if( TutorialManager.Instance.currentState == 24 )
			{
				TutorialManager.Instance.SetTutorialState(25);
			}
			else if( TutorialManager.Instance.currentState == 32 )
			{
				TutorialManager.Instance.SetTutorialState(33);
			}
		}
		
		TCGManager.Instance.TurnOff();
	}
	
	// サブデッキリスト
	public void OnClick_SubListAdd()
	{
		if( TCGManager.Instance.bEndPlay )
			return;
		
		// チュートリアル終了していない場合、チュートリアルで説明しているステート以外は開けない
		if( !Option.Instance.m_isPlayedTutorialTCG )
		{
			if( TutorialManager.Instance.currentState != 7 &&
				TutorialManager.Instance.currentState != 21 )
				return;
		}
		
		if( TCGDeckManager.Instance.IsAddSubDeckCard(TCGDeckManager.eTeamType.PLAYER) )
		{
			// The sub-deck panel is found by name as a direct child of "UI Root", and this button
			// toggles it: an open panel is asked to close, which it refuses during tutorial states
			// 8 and 22.
			GameObject _uiRootObject = GameObject.Find("UI Root");
			Transform _childTransform = _uiRootObject.transform.FindChild("Panel_SubDeckSelectList");
			GameObject _objSubDeckSelectList = _childTransform.gameObject;
			
			if( _objSubDeckSelectList.activeSelf )
			{
				_objSubDeckSelectList.GetComponent<SubDeckSelectList>().Close();
			}
			else
			{
				TCGManager.Instance.SetTouchLock(true);
				
				// Tutorial
				if( !Option.Instance.m_isPlayedTutorialTCG )
				{
					// サブデッキを見ようとしたら手札出す
					if( TutorialManager.Instance.currentState == 7 )
					{
						TutorialManager.Instance.SetTutorialState(8);
					}
					else if( TutorialManager.Instance.currentState == 21 )
					{
						TutorialManager.Instance.SetTutorialState(22);
					}
				}
				
				// Activating the panel before SetData lets its Awake run first and find the item
				// template that SetData clones.
				_objSubDeckSelectList.SetActive(true);
				_objSubDeckSelectList.GetComponent<SubDeckSelectList>().SetData();
			}
		}
		else
		{
			// サブデッキカードがない場合は表示しない
			TCGManager.Instance.OpenWarning(DesignText.Instance.GetText(122));
		}
	}
	
	//--------------------------------------------------------
	// ターンオフボタンを振動させるか
	//--------------------------------------------------------
	public void SetCanotUseCard(bool bShake)
	{
		// Outside the tutorial, true tints the cost label and starts the scale tween; during the
		// tutorial, true changes nothing.
		if( bShake )
		{
			if( Option.Instance.m_isPlayedTutorialTCG )
			{
				m_playerTurnCurrentCostLabel.color = TCGManager.Instance.onCostColor;
				
				if( !m_tweenScale.enabled )
				{
					m_tweenScale.enabled = true;
				}
			}
		}
		else
		{
			m_playerTurnCurrentCostLabel.color = Color.white;
			
			// Disabling the tween alone would leave the button at whatever scale it had reached,
			// so the scale is put back to one.
			m_tweenScale.enabled = false;
			m_tweenScale.transform.localScale = Vector3.one;
		}
	}
}
