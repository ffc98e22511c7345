/*
 * Shows one Facebook invite candidate by last name and picture, and sends an invite message
 * through FacebookHelper when its button is clicked. The reply is read as JSON. If it lists at
 * least one recipient, an invite event is fired and the entry is removed from the shared list and
 * the scroll view.
 */
using UnityEngine;

public class LeagueFacebookInviteListItem : cUIScrollLoadingListBase {

	public UIDraggableLoadingPanel	scrollRoot;
	
	public UILabel					m_infoName;
	public GameObject				m_facebookFace;

	object							m_data;

	/// <summary>
	/// Holds the recipients array read from the invite reply JSON.
	/// </summary>
	public class FacebookInviteResult {
		public string[]		to;
	}

	public void SetInfo( object _data ){
		m_data	= _data;
		ResData.facebookFrirnd info = (ResData.facebookFrirnd)_data;
		m_infoName.text	= info.last_name;

		// FB画像.
		m_facebookFace.GetComponent<LoadTextureFromURL>().LoadTexture( info.picture );
	}

	// ドラッグしてるとき内部からボタンイベントを呼ばれて欲しくない.
	public void OnClickDrag(){
	}
	// 追加
	public void OnClickDefaultAdd(){
		if( m_data != null ){
			ResData.facebookFrirnd info = (ResData.facebookFrirnd)m_data;

			// 招待
			FacebookHelper.facebook_invite_friends_callback = new FacebookHelper.Callback( OnDefaultAdd );
			FacebookHelper.SendInviteMessage( Singleton<DesignText>.Instance.GetText(57), info.facebook_user_id );
		}
	}
	private void OnDefaultAdd( bool result, string resultText ){
		// resultText must hold JSON. If the recipients are missing or empty, nothing is fired and
		// the row stays.
		FacebookInviteResult resault = JsonFx.Json.JsonReader.Deserialize<FacebookInviteResult>( resultText );
		if( resault.to != null && resault.to.Length > 0 ){
			DontDestroy<KochavaManager>.Instance.FireEvent( KochavaManager.eEvent.Invite_Friend, "Invite_Friend" );
			DelCell();
		}
	}
	
	private void DelCell(){
		// リストから削除.
		ResData.facebookFrirnd info = (ResData.facebookFrirnd)m_data;
		Global.Instance.m_leagueFriendList.facebook_list.Remove( info );
		scrollRoot.RemoveItem( index );
		// スクロールを更新する.
		scrollRoot.Scroll( 0.001f );
	}
}
