/*
 * Drives the deck-setting bottom bar: saving the selected deck to the server, making it the main
 * (leader) deck, and opening the deck buff list. Each action sends a request through SendPacket
 * and continues in its response callback. SaveDeck records in bSave whether the save should be
 * followed by a leader request, and OnResSetCardDeck reads it once the server answers. When a flow
 * finishes, m_isPlayedTutorialTCG decides between showing a result popup and advancing the
 * tutorial.
 */
using UnityEngine;
using System.Collections;

public class BottomUIDeckSetting : MonoBehaviour
{
	/// <summary>
	/// Set only by SaveDeck and read in OnResSetCardDeck, so a second save sent before the first
	/// reply arrives changes how that first reply is handled.
	/// </summary>
	private bool bSave = false;

	public void OnClick_MakeLeader()
	{
		// Once the tutorial has been played, pressing this on the deck that is already the main
		// deck does nothing.
		if( Singleton<CardDeckManager>.Instance.GetMainDeckId() == Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData.DeckIndex && Singleton<Option>.Instance.m_isPlayedTutorialTCG )
		{
			// 튜토리얼 예외 처리
			return;
		}

		// CanSetMainDeck is checked against the selected deck's index; when it fails, the deck is
		// saved with the leader flag so that the save reply can send the leader request.
		if( Singleton<CardDeckManager>.Instance.CanSetMainDeck(Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData.DeckIndex) )
		{
			ReqSetLeaderCardDeck( Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData.DeckIndex );
		}
		else
		{
			// 서버랑 패가 완전히 틀어진 상태
			SaveDeck( true );
		}
	}

	public void OnClick_SaveDeck()
	{
		if( Singleton<CardDeckManager>.Instance.GetMainDeckId() == 0 ) // 신규덱
		{
			SaveDeck( true );
		}
		else
		{
			SaveDeck( false );
		}
	}

	public void OnClick_ManageBuff()
	{
		ReqCardDeckBuffList();
	}

	// save deck

	private void SaveDeck( bool bLeaderSet )
	{
		bSave = bLeaderSet;

		if( Singleton<CardDeckManager>.Instance.SelectedCardDeck.IsCanMakeDeck() )
		{
			if( Singleton<CardDeckManager>.Instance.SelectedCardDeck.IsCanMakeDeck() )
			{
				ReqSetCardDeck();
			}
			else
			{
				Util.Log("Save Failed");
				DontDestroy<PopupManager>.Instance.OpenPopupDefault(149, 157, null, "Popup_00005");
			}
		}
		else
		{
			// The deck does not pass IsCanMakeDeck, so nothing is sent and a popup is shown
			// instead.
			DontDestroy<PopupManager>.Instance.OpenPopupDefault(149, 157, null, "Popup_00005");
		}		
	}
	#region send_recv	
	private void ReqSetCardDeck()
	{
		DontDestroy<SendPacket>.Instance.ReqSetCardDeck(Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData, OnResSetCardDeck ); //덱 모든 정보를 보낸다
	}

	private bool OnResSetCardDeck( object objData )
	{
		account.tbl_card_deck card_deck = (account.tbl_card_deck)objData;
		Singleton<CardDeckManager>.Instance.SelectedCardDeck.ApplyDeckList( card_deck );

		// A leader-flagged save fires the first-deck analytics event and then sends the leader
		// request if the deck now qualifies.
		if( bSave )
		{
			DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.Create_Deck_FirstTime, "Create_Deck_FirstTime" );
			
			if( Singleton<CardDeckManager>.Instance.CanSetMainDeck( Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData.DeckIndex ) )
			{
				ReqSetLeaderCardDeck( Singleton<CardDeckManager>.Instance.SelectedCardDeck.DeckData.DeckIndex );
			}
			else
			{
				// 덱 저장 완료
				DontDestroy<PopupManager>.Instance.OpenPopupDefault(149, 160, null, "Popup_00005");
			}
		}
		else
		{
			StartCoroutine( this.SaveComplete() );
		}

		return true;
	}

	IEnumerator SaveComplete()
	{
		// Waits one frame before acting on the result.
		yield return null;

		if( Singleton<Option>.Instance.m_isPlayedTutorialTCG )
		{
			DontDestroy<PopupManager>.Instance.OpenPopupDefault( 149, 156, null, "Popup_00005" );
		}
		else
		{
			DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
		}
	}


	private void ReqSetLeaderCardDeck( byte DeckId )
	{
		DontDestroy<SendPacket>.Instance.ReqSetLeaderCardDeck( DeckId, OnResSetLeaderCardDeck );
	}

	bool OnResSetLeaderCardDeck(object objTemp )
	{
		Singleton<Global>.Instance.RefreshAccountInfo((Common.AccountInfo)objTemp);

		if( Singleton<Option>.Instance.m_isPlayedTutorialTCG )
		{
			DontDestroy<PopupManager>.Instance.OpenPopupDefault(149, 159, null, "Popup_00005");
		}
		else
		{
		    DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
		}

		return true;
	}

	private void ReqCardDeckBuffList()
	{
		DontDestroy<SendPacket>.Instance.ReqCardDeckBuffList( OnResCardDeckBuffList );
	}

	private bool OnResCardDeckBuffList( object objData )
	{
		StartCoroutine(this.OpenDeckBuffList());
		
		return true;
	}

	IEnumerator OpenDeckBuffList()
	{
		yield return null;
		
		DontDestroy<PopupManager>.Instance.OpenDeckBuffList();
	}

	#endregion
}
