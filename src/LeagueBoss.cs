/*
 * Drives the start-up flow of the league boss menu. On start it may try a Facebook login, and
 * after the tutorial it runs CheckNotice. On the first run that pass shows a rank-reward page,
 * then notices, then reward popups; on later runs it reports new act clears and first unlocks.
 * Each frame it asks for runShopPeriod data every 30 minutes, plus attendance for the first 7
 * days, then opens reward popups. It also fetches the gift box in one or two pages and opens the
 * message panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeagueBoss : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Tries Facebook login only with a Facebook account and no earlier refusal; a failed login sets
		// the ignore flag so it is not retried.
		if( !string.IsNullOrEmpty(Singleton<Global>.Instance.fbAccount) && !FacebookHelper.IsLoggedIn() && Option.Instance.m_isIgnoreFacebookLogin == false ) {
			FacebookHelper.facebook_login_callback = Facebook_LoginCallback;
			FacebookHelper.Connect();
		}

		// Notices and rewards are checked only after the card-game tutorial has been played.
		if( Singleton<Option>.Instance.m_isPlayedTutorialTCG == true ) {
			StartCoroutine( CheckNotice() );
		}
	}

	void Facebook_LoginCallback( bool in_bSuccess, string in_txt = "" ) {
		if( in_bSuccess == false ) {
			Option.Instance.m_isIgnoreFacebookLogin = true;
			Option.Instance.Save();
		}
	}

	/// <summary>
	/// Static, so it lasts across scene loads. It stays true until the first CheckNotice pass takes
	/// the title branch and clears it.
	/// </summary>
	public static bool m_isFromTitle = true;


	/// <summary>
	/// SkipButtonのメッセージを開く
	/// </summary>
	void OpenRewardPopup() {
		// 既にSkipButtonが開いている場合は一旦、閉じる.
		if( (Global.Instance.m_runShopPeriodData.runShopPeriod != null && Global.Instance.m_runShopPeriodData.runShopPeriod.Count > 0 ) ||
		    (Global.Instance.m_resAttendance.reward_package_list != null && Global.Instance.m_resAttendance.reward_package_list.Count > 0 ) ) {
			// Closed only when at least one of the two reward popups below is about to open.
			PopupManager.Instance.ClosePopupAll();
		}

		if( Global.Instance.m_runShopPeriodData.runShopPeriod != null && Global.Instance.m_runShopPeriodData.runShopPeriod.Count > 0 ) {
			PopupManager.Instance.OpenPopupDefault(226, 227, OpenGetRewardPack, "Popup_00005" );
		}
		
		//アテンダンスの受け取り開始
		if( Global.Instance.m_resAttendance.reward_package_list != null && Global.Instance.m_resAttendance.reward_package_list.Count > 0 ) {
			// The attendance popup texts come from the first attendance design row, so that table
			// must not be empty. When both lists have entries, this popup opens right after the
			// runShopPeriod one.
			design.tbl_attendance val = DesignTable.Instance.LoadedObjects.attendance.Datas[0];
			PopupManager.Instance.OpenPopupDefault(val.npc_script, val.item_script, OpenGetRewardPack_Attendance, "Popup_00005" );
		}

	}

	/// <summary>
	/// ポップアップを開く
	/// </summary>
	void OpenNotice() {
		// Shows the notice at index m_contentOpeningState. With 2 notices, states 0 and 1 open a
		// notice, and 2 or more opens the reward popups instead.
		if( Global.Instance.m_contentOpeningState < Global.Instance.NoticeList.Count ) {
			//お知らせポップアップ
			PopupManager.Instance.ClosePopupAll();
			PopupManager.Instance.OpenNotice( Global.Instance.NoticeList[Global.Instance.m_contentOpeningState] );
		}
		else {
			//報酬ポップアップ
			OpenRewardPopup();
		}
	}
	
	/// <summary>
	/// 年間週間ノーティス確認
	/// </summary>
	/// <returns>The notice.</returns>
	IEnumerator CheckNotice() {
		//ちょっと間をおいて、処理する 
		yield return new WaitForSeconds( 0.5f );

		// Title branch, taken once per run. The current map list is copied as the season baseline,
		// so later passes compare clear counts against it.
		if( m_isFromTitle == true ) {

			Util.Log( "m_isFromTitle" );

			Singleton<Global>.Instance.m_season_result_data.mapList = Singleton<Global>.Instance.m_mapListData.mapList;
			m_isFromTitle = false;

			// Without a rank-reward page address the notices start at once. Otherwise they start
			// when that page is closed.
			if( string.IsNullOrEmpty( Singleton<Global>.Instance.m_NoticeURL ) == true ) {
				//お知らせ確認開始
				OpenNotice();
			} else {
				PopupManager.Instance.ClosePopupAll();
				PopupManager.Instance.OpenRankRewardNotice( Singleton<Global>.Instance.m_NoticeURL, () => {
					PopupManager.Instance.ClosePopup();
					OpenNotice();
				} );
			}
		}
		else {
			// Later passes close popups when either mode can be entered, before any act-clear or
			// unlock popup opens.
			if( Global.Instance.IsCanEnterLeagueMode() == true ||
				Global.Instance.IsCanEnterVigilanteCorps() == true ) {
				PopupManager.Instance.ClosePopupAll();
			}

			if( Global.Instance.m_season_result_data.mapList != null ) {
				uint prev_act_clear_count = 0;
				// CurMapIndex is 1-based; an act missing from the saved list counts as 0 clears, so
				// its first clear still pops up.
				if( BossMapManager.Instance.CurMapIndex - 1 < Global.Instance.m_season_result_data.mapList.Count ) {
					prev_act_clear_count = Global.Instance.m_season_result_data.mapList[BossMapManager.Instance.CurMapIndex - 1].clear_count;
				}

				// This index has no bounds check, so CurMapIndex must be within the current act
				// list.
				uint current_act_clear_count = Global.Instance.m_mapListData.mapList[BossMapManager.Instance.CurMapIndex - 1].clear_count;
				// Example: 0 saved clears and 1 now opens the act-clear popup with 1, and closing
				// it moves one act right if one exists. A later clear, such as 2 after 1, shows
				// the popup but does not move.
				if( current_act_clear_count > prev_act_clear_count ) {
					PopupManager.Instance.OpenActClear( (int)current_act_clear_count, () => {
						PopupManager.Instance.ClosePopup();
						if( BossMapManager.Instance.CurMapIndex < BossMapManager.Instance.MaxMapIndex && current_act_clear_count == 1 ) {
							BossMapManager.Instance.OnClick_RightArrow();
						}
					} );
				}
			}
			// The baseline is refreshed after the comparison, so each clear is reported once.
			Global.Instance.m_season_result_data.mapList = Global.Instance.m_mapListData.mapList;

			if( Global.Instance.IsCanEnterLeagueMode() == true && Option.Instance.m_isOpenedLeagueMode == false ) {
				Option.Instance.m_isOpenedLeagueMode = true;
				Option.Instance.Save();
				PopupManager.Instance.OpenPopupDefault( 233, 234, null );
			}

			if( Global.Instance.IsCanEnterVigilanteCorps() == true && Option.Instance.m_isOpenedVigilanteCorps == false ) {
				Option.Instance.m_isOpenedVigilanteCorps = true;
				Option.Instance.Save();
				PopupManager.Instance.OpenPopupDefault( 235, 236, null );
			}
		}
	}

	/// <summary>
	/// 報酬受け取りグボタン押したとき
	/// </summary>
	void OpenGetRewardPack() {
		PopupManager.Instance.ClosePopup();
		PopupManager.Instance.OpenGetRewardPack( Global.Instance.m_runShopPeriodData.runShopPeriod );
	}

	/// <summary>
	/// アテンダンスの受け取りボタンを押したとき
	/// </summary>
	void OpenGetRewardPack_Attendance() {
		PopupManager.Instance.ClosePopup();
		PopupManager.Instance.OpenGetRewardPack( Global.Instance.m_resAttendance.reward_package_list );
	}
	
	// Update is called once per frame
	void Update () {
		Update_RefreshReward();
	}

	/// <summary>
	/// ギフトボックスボタンを押下した時の処理
	/// </summary>
	public void OnClickGiftBox() {
		//チュートリアル中の場合
		if( Singleton<Option>.Instance.m_isPlayedTutorialTCG == false &&
		    DontDestroy<TutorialMenuManager>.Instance != null && 
			DontDestroy<TutorialMenuManager>.Instance.m_eMenuState == TutorialMenuManager.eTutorialMenuManagerState.MESSAGE ) {
			//Disableにする
			DontDestroy<TutorialMenuManager>.Instance.DisableUI();
		}

		//ギフトボックスカウントを取ってくる
		SendPacket.Instance.ReqGiftBoxCount( OnResGiftBoxCount );
	}

	/// <summary>
	/// ギフトボックスカウントを取ってくる
	/// </summary>
	bool OnResGiftBoxCount( object data ) {
		// Starts a fresh gift list that the page callbacks below append to.
		Singleton<Global>.Instance.m_gift_box_data = null;
		Singleton<Global>.Instance.m_gift_box_data = new ResData.ResRecvGiftBox();
		Singleton<Global>.Instance.m_gift_box_data.recv_list = new List<object>();
		// The count arrives as a boxed uint; the unboxing cast throws for any other type.
		uint count = (uint)data;
		// Above 30 gifts, page 0 and then page 1 are fetched; otherwise only page 0. Example: 45
		// gifts runs OnResGiftBoxList30 and then OnResGiftBoxList. No more than two pages are
		// requested.
		if( count > 30 ) {
			//一旦、30件のデータ取得
			SendPacket.Instance.ReqGiftBoxList( 0, OnResGiftBoxList30 );
		}
		else {
			SendPacket.Instance.ReqGiftBoxList( 0, OnResGiftBoxList );
		}
		return true;
	}
	bool OnResGiftBoxList30( object data ) {
		List<account.tbl_gift_box> list = (List<account.tbl_gift_box>)data;
		for( int i = 0; i < list.Count; i++ ) {
			Singleton<Global>.Instance.m_gift_box_data.recv_list.Add( list[i] );
		}

		//あと30件を取ってくる
		SendPacket.Instance.ReqGiftBoxList( 1, OnResGiftBoxList );
		return true;
	}
	bool OnResGiftBoxList( object data ) {
		List<account.tbl_gift_box> list = (List<account.tbl_gift_box>)data;
		for( int i = 0; i < list.Count; i++ ) {
			Singleton<Global>.Instance.m_gift_box_data.recv_list.Add( list[i] );
		}

		// Activates Panel_Message under this object's parent even when no gift came back.
		GameObject canvas = Util.FindChildObject( this.gameObject.transform.parent.gameObject, "Panel_Message" );
		canvas.SetActive( true );

		//とってきた場合のみ表示させる
		if( Singleton<Global>.Instance.m_gift_box_data.recv_list.Count > 0 ) {
			Util.FindChildObject( canvas,"MessageList" ).SetActive( true );
			Util.FindChildObject( canvas, "MessageList" ).GetComponent<Messagelist>().Refresh();
		}

		//チュートリアル中の場合
		if( Singleton<Option>.Instance.m_isPlayedTutorialTCG == false &&
		    DontDestroy<TutorialMenuManager>.Instance != null && 
			DontDestroy<TutorialMenuManager>.Instance.m_eMenuState == TutorialMenuManager.eTutorialMenuManagerState.MESSAGE ) {
			// Advances the tutorial after the list is shown, pairing with the DisableUI call made
			// in OnClickGiftBox.
			DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
		}

		return true;
	}

	/// <summary>
	/// 報酬を定期的に更新するかどうかチェック
	/// </summary>
	void Update_RefreshReward() {

		// ポップアップ等で末端OpenGetRewardPackの受取が実行されたフラグはタイマー更新を行わない
		if( Global.Instance.m_isOpenedGetRewardPack )
		{
			return;
		}

		if( PopupManager.Instance.m_isActive == false ) {

			// Checked only while no popup is active. Example: with the last save at 10:00 server
			// time, the request goes out on the first frame after 10:30, and the save time moves
			// to that frame's time.
			if( ( Global.Instance.NowServerTime - Global.Instance.m_pointSaveTime ).TotalMinutes > 30 ) {        // 30分毎にメニューデータの取得
				Global.Instance.m_pointSaveTime = Global.Instance.NowServerTime;
				SendPacket.Instance.ReqRunShopPeriod( OnResRunShopPeriod ); //スキップの確認リクエスト
			}
		}
	}

	/// <summary>
	/// スキップ確認完了
	/// </summary>
	bool OnResRunShopPeriod( object data ) {

		// After day 7 the attendance request is skipped. Otherwise attendance is requested first,
		// and its callback opens the reward popups.
		if( Option.Instance.m_attendanceDay > 7 ) //設計書見ると7日で止めればいい
		{
			// 初回放置ボーナスチェック完了している場合はPresentTableのチェックに移動
			// Ready状態であるため表示を邪魔しない
			OpenRewardPopup();
		}
		else
		{
			SendPacket.Instance.ReqAttendance(OnResAttendance);
		}

		return true;
	}

	/// <summary>
	/// アテンダンス確認完了
	/// </summary>
	bool OnResAttendance( object data ) {
		OpenRewardPopup();
		return true;
	}

}
