/*
 * Shows one gift-box entry in a loading scroll list and claims it on request. SetInfo keeps the
 * raw entry and fills in a text chosen by gift type and a remaining-time text. OnClickReceive
 * sends the gift key to the server. The reply removes the entry from the global gift list and from
 * the panel, then either opens a gift popup or, during the TCG tutorial, advances the tutorial.
 */
using UnityEngine;

public class MessageListItem : cUIScrollLoadingListBase 
{
	public UIDraggableLoadingPanel _panel;
	public UILabel _giftLabel;
	public UILabel _timeLabel;

	private enum	INDEMNIFY_TYPE		// 보상 종류
	{
		CARD,				// 카드
		AP,					// 액션포인트
		CP,					// 캐쉬
		LP					// 대장원 포인트
	}

	private object _obj;

	public void SetInfo(object obj)
	{
		_obj = obj;
		account.tbl_gift_box info = (account.tbl_gift_box)obj;
		_giftLabel.text = GetGiftInfo (info);
		_timeLabel.text = GetRemainTime (info.reg_date, info.expire_date);
	}

	public void OnClickReceive()	
	{
		if (_obj != null) {
			account.tbl_gift_box info = (account.tbl_gift_box)_obj;	

			SendPacket.GetInstance ().ReqRecvGiftBox (info.gift_box_key, OnReceive);
		}
	}

	private bool OnReceive(object doc)
	{
		account.tbl_gift_box info = (account.tbl_gift_box)_obj;

		// Removes the same object given to SetInfo from the global gift list.
		Global._instance.m_recieveGift.itemList.Remove (_obj);

		_panel.RemoveItem (myIndex);
		_panel.Scroll (0.001f);

		if(Option._instance.m_isPlayedTutorialTCG == true) {
			GiftOpenPopup(info);
		} else {
			DontDestroy<TutorialMenuManager>.Instance.TutorialNextState();
		}
		return true;
	}

	private void GiftOpenPopup(account.tbl_gift_box info)
	{
		System.Collections.Generic.List<account.tbl_gift_box> items = new System.Collections.Generic.List<account.tbl_gift_box> ();
		items.Add (info);
		
		// The current popup is closed before the single-item gift popup opens.
		PopupManager.GetInstance ().ClosePopup ();
		PopupManager.GetInstance ().OpenGetGiftBox (items);
	}

	private string GetGiftInfo(account.tbl_gift_box info)
	{
		string info_f = string.Empty;	

		// gift_type is cast straight to INDEMNIFY_TYPE, so values 0 to 3 map to CARD through LP
		// and any other value leaves the text empty; the CARD text takes no count.
		switch ((INDEMNIFY_TYPE)info.gift_type) {
		case INDEMNIFY_TYPE.CARD:
			info_f = Util.StringFormat (Singleton<DesignText>.Instance.GetText(25));			
			break;
		case INDEMNIFY_TYPE.AP:
			info_f = Util.StringFormat (Singleton<DesignText>.Instance.GetText(27), info.gift_count);	
			break;
		case INDEMNIFY_TYPE.CP:
			info_f = Util.StringFormat (Singleton<DesignText>.Instance.GetText(26), info.gift_count);	
			break;
		case INDEMNIFY_TYPE.LP:
			info_f = Util.StringFormat (Singleton<DesignText>.Instance.GetText(28), info.gift_count);	
			break;
		}
		return info_f;
	}

	private string GetRemainTime(System.DateTime startTime, System.DateTime endTime)
	{
		string info_f = string.Empty;	
		// Shows only the largest non-zero unit: 2 days 5 hours shows 2 with the day text, 3 hours
		// 40 minutes shows 3 with the hour text, and 40 minutes shows 40. An expired gift has
		// negative parts and falls through to the minutes text.
		System.TimeSpan time = endTime - Global._instance.NowServerTime;

		if (time.Days > 0) {
			info_f = Util.StringFormat (Singleton<DesignText>.Instance.GetText(255), time.Days);	
		} 
		else if (time.Hours > 0) {
			info_f = Util.StringFormat (Singleton<DesignText>.Instance.GetText(256), time.Hours);	
		} 
		else {
			info_f = Util.StringFormat (Singleton<DesignText>.Instance.GetText(257), time.Minutes);	
		}
		return info_f;
	}
}
