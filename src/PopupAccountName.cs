
/*
 * Takes a name from the popup's "Input" child and asks the server to create an account with it. It
 * reuses login fields stored earlier in SendPacket.LoginSaveData and routes the response to the
 * Title component on "Panel_Title".
 */
using UnityEngine;


public class PopupAccountName : MonoBehaviour
{
    public void OnClick_Close()
    {
        PopupManager.Instance.ClosePopup();
    }

    public void OnClick_CenterButton()
    {
        string _name = Util.FindChildObject(gameObject, "Input").GetComponent<UIInput>().value;

        // push_id stays empty when no NativePlugin instance exists, and the request is still sent
        // with that empty value.
        string push_id = "";
        if (NativePlugin.Instance != null)
        {
            push_id = NativePlugin.Instance.GetPushId();
        }

        // With an empty name nothing is sent and the popup stays open.
        if (!string.IsNullOrEmpty(_name))
        {
            // Stores the request data before sending; both calls reuse the login fields already
            // held in SendPacket.LoginSaveData.
            SendPacket.Instance.SetReqCreateAccountData(SendPacket.Instance.LoginSaveData.login_type, SendPacket.Instance.LoginSaveData.login_id, SendPacket.Instance.LoginSaveData.login_os_type, _name);
            SendPacket.Instance.ReqCreateAccount(SendPacket.Instance.LoginSaveData.login_type, SendPacket.Instance.LoginSaveData.login_id, SendPacket.Instance.LoginSaveData.login_os_type, _name, push_id, GameObject.Find("Panel_Title").GetComponent<Title>().OnResLogin);
        }
    }
}
