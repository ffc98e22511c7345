/*
 * Receives the login service's replies through ClientWeb, wired the same way as the account
 * service, with its own request sender. A successful login stores and saves the URL, auth key and
 * OTP before its callback runs. The two error handlers log, then choose a popup by error code and
 * return false.
 */
using UnityEngine;

public class ServiceAccountInfo : AccountInfo_Res.Receiver, IWebClientAliveEvent, AccountInfo_Res.RmiInterface {
	private ClientWeb 				m_clientWeb = null;
	private AccountInfo_Req.Sender 	m_send = null;
	
	public ServiceAccountInfo( ClientWeb clientWeb ) {
		m_send = new AccountInfo_Req.Sender();
		
		m_clientWeb = clientWeb;
		m_clientWeb.AttachSend( m_send );
		m_clientWeb.AttachRecv( this );
		
		SetRmiCall( this, null );
	}
	
	public AccountInfo_Req.RmiInterface Send {
		get {
			return m_send;
		}
	}

	public AccountInfo_Req.RmiInterface Proxy { get { return m_send; } }
							
	public void OnAliveEvent (ClientWeb.AliveType aliveType)
	{
			switch( aliveType )
			{
			case ClientWeb.AliveType.ENABLE_ALIVE_PACKET:
			break;
			
			case ClientWeb.AliveType.DISABLE_ALIVE_PACKET:
			break;
			}
	}
	
	// 서버 정보.
	public bool ResLogin(Api.IRmiContext rmiContext, string url, accountinfo.tbl_account_info authKey, string otp)
	{
		Util.Log("_url:" + url);
		
		SendPacket.Instance.SetResLoginData(url, authKey, otp);
		SendPacket.Instance.SaveLoginData();
		
		SendPacket.Instance.ExecuteCallback("ResLogin", authKey);

		return true;
	}
	
	public bool ResAccountError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResAccountError:" + _error);
		
		// 로그인 및 계정 Error
		if(_error == Common.EErrorCode.Invalid_Version)
		{
			PopupManager.Instance.OpenPopupDefault("Service_00003", "Service_00005", delegate(){
				// 마켓으로 이동
				Application.OpenURL(Global.Instance.m_marketScheme);
			});
		}
		else
		{
			PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResAccountError", _error.ToString(), null);
		}
		
		return false;
	}
	
	public bool ResLoginError(Api.IRmiContext _rmiContext, Common.EErrorCode _error)
	{
		Util.LogWarning("ResLoginError:" + _error);
		
		// 로그인 및 계정 Error
		
		if(_error == Common.EErrorCode.Invalid_Version)
		{
			PopupManager.Instance.OpenPopupDefault("Service_00003", "Service_00005", delegate(){
				// 마켓으로 이동
				Application.OpenURL(Global.Instance.m_marketScheme);
			});
		}
		
		// 이하 해당 에러 화면 팝업을 띄운다.
		else if(_error == Common.EErrorCode.Account_Invalid_Register_Account)
		{
			// UID 에러 보내고..  다시 셋팅하는 팝업을 띄우자.
			PopupManager.Instance.OpenPopupAccountName();
		}
		else
		{
			PopupManager.Instance.OpenPopupNetworkError((int)_error, "ResLoginError", _error.ToString(), null);
		}
		
		return false;
	}
}
