/*
 * Fills one ranking row from a ResFacebookFriend: the name, a formatted contribution point string,
 * a Default marker shown for non-friends, and a picture loaded from the entry's image address. The
 * add button sends a friend request for that account and hides the Default marker once the
 * response arrives.
 */
using UnityEngine;

public class LeagueFacebookFriendsListItem : cUIScrollLoadingListBase {

	public UIDraggableLoadingPanel	scrollRoot;
	
	public UILabel					m_infoName;
	public UILabel					m_rankStatus;
	public UITexture				m_facebookFace;

	object							m_data;

	/// <summary>
	/// _data must be a ResData.ResFacebookFriend, or the cast throws.
	/// </summary>
	public void SetInfo( object _data ){
		m_data	= _data;
		ResData.ResFacebookFriend info = (ResData.ResFacebookFriend)_data;
		m_infoName.text	= info.account.au_id;

		// 貢献度.
		m_rankStatus.text = LeagueRanking.GetPointStr( 
			Singleton<DesignText>.Instance.GetText( 50 ),
			402,
			info.account.gen_coefficient );

		// デフォルト画像.
		GameObject defaultPic = Util.FindChildObject( this.gameObject, "Default" );
		if( info.account.is_friend == Client.Enum.eFriendState.NotFriend ){
			defaultPic.SetActive( true );
		}else{
			defaultPic.SetActive( false );
		}

		// FB画像.
		string URL = info.icon_image.image_url;
		// The picture loads whenever an image address is given; otherwise it is cleared.
		if( !string.IsNullOrEmpty( URL ) ){
			m_facebookFace.GetComponent<LoadTextureFromURL>().LoadTexture( URL );
		}else{
			m_facebookFace.mainTexture = null;
		}
	}

	// ドラッグしてるとき内部からボタンイベントを呼ばれて欲しくない.
	public void OnClickDrag(){
	}
	// 追加
	public void OnClickDefaultAdd(){
		if( m_data != null ){
			ResData.ResFacebookFriend info = (ResData.ResFacebookFriend)m_data;
			
			// フレンド申請.
			SendPacket.Instance.ReqRequestFriend( info.account.auid, OnDefaultAdd );
		}
	}
	/// <summary>
	/// Hides the marker for any response, because the received data is not examined.
	/// </summary>
	private bool OnDefaultAdd( object recvData ){
		if( m_data != null ){
			DelCell();
		}
		return true;
	}

	private void DelCell(){
		// 非表示に.
		GameObject defaultPic = Util.FindChildObject( this.gameObject, "Default" );
		defaultPic.SetActive( false );
	}
}
