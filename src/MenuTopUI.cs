/*
 * Requests a server time sync about once a minute while the top bar is active, and passes its
 * back, option and store buttons on to the managers that handle them.
 */
using UnityEngine;

public class MenuTopUI : MonoBehaviour
{
	
	private bool _inited;
	private float _currTime;

	void Start()
	{
		_inited = false;
	}

	void Update()
	{
		UpdateOTPCheck ();
	}

	private void UpdateOTPCheck()
	{
		if(Global._instance.IsReturningBack == true) {
			return;
		}

		_currTime += Time.deltaTime;
		// After 60 seconds, ReqSyncTime is tried every frame until a request goes out, which
		// resets _currTime; _inited blocks a second request while one is pending.
		if(_currTime > 60) {
			ReqSyncTime ();
		}
	}

	private void ReqSyncTime()
	{
		if(PopupManager.GetInstance ().IsOpenDisconnectPopup == true) {
			return;
		}

		if (_inited == false) {
			_currTime = 0;
			SendPacket.GetInstance().ReqSyncTime (OnResSyncTime);
			_inited = true;
			// If no reply arrives within 30 seconds, CancelRequested clears _inited so a later
			// frame can send again.
			Invoke("CancelRequested", 30);
		}
	}

	private bool OnResSyncTime(object doc)
	{
		_inited = false;
		return true;
	}

	private void CancelRequested()
	{
		_inited = false;
	}
	
	public void OnClick_Back()
	{
		StateManager.GetInstance ().OnKeyDown_Escape ();
	}
	
	public void OnClick_Option()
	{
		PopupManager.GetInstance ().OpenOption ();
	}
	
	public void OnClick_ChargeAP()
	{
		KochavaManager.GetInstance ().FireEvent (KochavaManager.eEvent.Click_Action, "Click_Action");
		StoreManager.GetInstance ().OpenStore (2);
	}
	
	public void OnClick_ChargeCP()
	{
		KochavaManager.GetInstance ().FireEvent (KochavaManager.eEvent.Click_Bills, "Click_Bills");
		StoreManager.GetInstance ().OpenStore (3);
	}
}
