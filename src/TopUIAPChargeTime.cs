/*
 * Shows a mm:ss countdown to the next AP charge, recomputed each frame as ap_remain_time minus the
 * seconds elapsed since refreshTime, and blank when AP is full.
 */
using UnityEngine;
using Common;

public class TopUIAPChargeTime : MonoBehaviour 
{	
	UILabel label = null;
	bool ReqAccountInfoing;
	
	void Awake()
	{
		label = GetComponent<UILabel>();
		ReqAccountInfoing = false;
	}
	
	void OnEnable()
	{
		UpdateUI();
	}
	
	void Update()
	{
		UpdateUI();
	}
	
	void UpdateUI()
	{
		if( Global.Instance.AccountInfo == null )
			return;
		
		if( Global.Instance.AccountInfo.info.max_ap <= Global.Instance.AccountInfo.info.ap )
		{
			label.text = string.Empty;
			return;
		}
		
		System.TimeSpan ts = Global.Instance.NowServerTime - Global.Instance.refreshTime;
		int passedSec = (int)ts.TotalSeconds;
		// Example: ap_remain_time 300 with 125 seconds elapsed leaves 175, shown as 02:55.
		int nextApChargeTime = Global.Instance.AccountInfo.info.ap_remain_time - passedSec;
		// Once the countdown passes zero, it shows 00:00 and asks for fresh account data.
		if( nextApChargeTime < 0 )
		{
			nextApChargeTime = 0;
			ReqAccount();
		}
		
		int min = (nextApChargeTime / 60);
		int sec = nextApChargeTime - (min * 60);
		label.text = string.Format( "{0:00}:{1:00}", min, sec );
	}

	/// <summary>
	/// 모자라는 체력 확인
	/// </summary>
	void ReqAccount()
	{
		if( PopupManager.Instance.AccountInvalid ) return;
		
		// ReqAccountInfoing stops a new request from being sent every frame while a reply is
		// pending; the reply, or CancelRequested after 60 seconds, clears it.
		if( !ReqAccountInfoing )
		{
			SendPacket.Instance.ReqAccount( new ReceiveDelegate( OnResAccount ) );
			// 체크속도 완화
			ReqAccountInfoing = true;
			
			// 혹시 응답이 끊긴다면 일정시간 강제로 60초동안 안보냄.
			Invoke("CancelRequested", 60);
		}
	}
	
	bool OnResAccount( object data )
	{
		// 글로벌 갱신.
		Global.Instance.RefreshAccountInfo( (AccountInfo)data );
		
		// 체크속도 완화 완료
		ReqAccountInfoing = false;
		
		return true;
	}
	
	void CancelRequested()
	{
		// 체크속도 완화 완료
		ReqAccountInfoing = false;
	}
}
