/*
 * Runs the options popup: sound, language, terms and privacy text, tutorial, logout and account
 * linking. Start sets the sound-off marker from the saved option and picks the link buttons from
 * the saved login type. Google linking goes from a confirm prompt to ChangeGoogleLogin,
 * GPGSHelper.Authenticate, Callback_GoogleLogin, a server request and finally OnResGoogleLogin,
 * which records the new login type and swaps the buttons. Closing reloads tables, applies the
 * options, saves them and closes the popup.
 */
using UnityEngine;

public class PopupOption : MonoBehaviour {
    // 오브젝트
    public GameObject m_soundOffObj;

    public UILabel m_txt_id;
	
    public GameObject m_botton_facebook;
    public GameObject m_botton_facebook_undo;
    public GameObject m_botton_facebook_undo_apple;

    /// <summary>
    /// Static delegates are built once on first use and shared by every later popup.
    /// </summary>
    static PopupEvent.ButtonDelegate m_yesOnceAction;
    static PopupEvent.ButtonDelegate m_noOnceAction;
    static PopupEvent.ButtonDelegate m_yesOnceAction2;
    static PopupEvent.ButtonDelegate m_noOnceAction2;
	
	void Start () {
        m_soundOffObj.SetActive(Singleton<Option>.Instance.m_isSoundOff);
        m_txt_id.text = string.Empty;


        //@ Test 다른 로그인 방식이 추가되면 아래와 같이 한다.
        if (DontDestroy<SendPacket>.Instance.LoginSaveData.login_type == Common.EAccountLoginType.Guest)
        {
            // Guest accounts see only the undo button; Google and Apple accounts below see only
            // m_botton_facebook, and any other login type leaves the buttons as the scene set
            // them.
            m_botton_facebook.SetActive(false);
            m_botton_facebook_undo.SetActive(true);
            m_botton_facebook_undo_apple.SetActive(false);
        }
        else if (DontDestroy<SendPacket>.Instance.LoginSaveData.login_type == Common.EAccountLoginType.Google)
        {
            m_botton_facebook.SetActive(true);
            m_botton_facebook_undo.SetActive(false);
            m_botton_facebook_undo_apple.SetActive(false);
        }
        else if (DontDestroy<SendPacket>.Instance.LoginSaveData.login_type == Common.EAccountLoginType.Apple)
        {
            m_botton_facebook.SetActive(true);
            m_botton_facebook_undo.SetActive(false);
            m_botton_facebook_undo_apple.SetActive(false);
        }
	}
	
	// 버튼 이벤트
	public void OnClick_Language(GameObject obj)
    {
		// The button name holds the language value after the first underscore, so "Lang_2" gives
		// 2; a name with no underscore or with a non-number there throws.
		string[] split = obj.name.Split('_');
		int value = int.Parse(split[1]);

        Singleton<Option>.Instance.m_currentLanguage = (Client.Enum.eLANGUAGE)value;
	}

	public void OnClick_Sound()
    {
		// The marker's visibility is the stored sound-off flag; it is saved at once and the volume
		// is set to 0 or 1 on the spot.
		m_soundOffObj.SetActive(!m_soundOffObj.activeSelf);

        Singleton<Option>.Instance.m_isSoundOff = m_soundOffObj.activeSelf;

        Singleton<Option>.Instance.Save();

        // 20151012 - 버튼눌렀을때 바로 적용되도록 수정
        if (Singleton<Option>.Instance.m_isSoundOff)
            AudioListener.volume = 0;
        else
            AudioListener.volume = 1;        
	}

    public void OnClick_Terms()
    {
        // Terms and privacy read their full text from the service text table, keyed Service_00002
        // and Service_00001.
        string content = Singleton<TableServiceText>.Instance.GetData("Service_00002").Text;

        DontDestroy<PopupManager>.Instance.OpenBlackFullText(string.Empty, content);
    }

    public void OnClick_Privacy()
    {
        string content = Singleton<TableServiceText>.Instance.GetData("Service_00001").Text;

        DontDestroy<PopupManager>.Instance.OpenBlackFullText(string.Empty, content);
    }

    public void OnClick_Tutorial()
    {
        DontDestroy<PopupManager>.Instance.OpenTotorial();
    }

    public void OnClick_LogOut()
    {
        string subject = Singleton<DesignText>.Instance.GetText(275); //팝업
        string titleText = Singleton<DesignText>.Instance.GetText(32);

        // Built only on the first logout click, then reused from the static field.
        if (m_yesOnceAction == null)
            m_yesOnceAction = () => 
            { 
                DontDestroy<PopupManager>.Instance.ClosePopup(); 
            };

        // The second delegate runs on the confirming button: it clears and saves the login data,
        // signs out of Google Play Games and reloads into the CI state.
        DontDestroy<PopupManager>.Instance.OpenPopupDefault(subject, titleText, m_yesOnceAction, () =>
        {

            //삭제 후 GPGS 로그아웃(Auto Login 방지)
            DontDestroy<SendPacket>.Instance.InitLoginData();
            DontDestroy<SendPacket>.Instance.SaveLoginData();
            GPGSHelper.SignOut();
            DontDestroy<StateManager>.Instance.LoadLevel("AdventureMenu", StateManager.eState.TALMERIA_CI);
        }, "Popup_00006", "Popup_00005");
    }

    public void OnClick_GoogleLogin()
    {
        #region Popup
        string subject = Singleton<DesignText>.Instance.GetText(81);
        string description = Singleton<DesignText>.Instance.GetText(82);
        if (m_yesOnceAction2 == null)
        {
            m_yesOnceAction2 = () =>
            {
                DontDestroy<PopupManager>.Instance.ClosePopup();
            };

        }

        // The confirming button closes this prompt before authentication starts, so the loading
        // popup opened next is not hidden behind it.
        DontDestroy<PopupManager>.Instance.OpenPopupDefault(subject, description, m_yesOnceAction2, () =>
        {
            DontDestroy<PopupManager>.Instance.ClosePopup();
            ChangeGoogleLogin();
        },
            "Popup_00006", "Popup_00005");
        #endregion
    }
    
    public void OnClick_AppleLogin()
    {
        #region Popup
        string subject = Singleton<DesignText>.Instance.GetText(84);
        string description = Singleton<DesignText>.Instance.GetText(85);
        
        DontDestroy<PopupManager>.Instance.OpenPopupDefault(subject, description, () =>
        {
            DontDestroy<PopupManager>.Instance.ClosePopup();
        }, () =>
        {
            DontDestroy<PopupManager>.Instance.ClosePopup();
            ChangeAppleLogin();
        },
            "Popup_00006", "Popup_00005");
        #endregion
    }

    public void OnClick_Close()
    {
        // Tables are reloaded before ApplyOption, so the options applied see freshly loaded table
        // data.
        Singleton<TableManager>.Instance.Reload();

        DontDestroy<StateManager>.Instance.ApplyOption();

        // 20151021 - 설정 저장
        Singleton<Option>.Instance.Save();

        DontDestroy<PopupManager>.Instance.ClosePopup();
    }

    #region Login
    private void ChangeGoogleLogin()
    {
        DontDestroy<PopupManager>.Instance.OpenPopupNetworkLoading();
        // The loading popup stays open until Callback_GoogleLogin closes it, whether sign-in
        // succeeds or fails.
        GPGSHelper.Authenticate(Callback_GoogleLogin);
    }
    private void Callback_GoogleLogin(bool success)
    {
        DontDestroy<PopupManager>.Instance.ClosePopupNetworkLoading();
        if (success)
        {
            // The id from GPGSHelper is sent as the token for the server login request.
            string token = GPGSHelper.GetID();
            DontDestroy<SendPacket>.Instance.ReqGoogleLogin(token, OnResGoogleLogin);
        }
        else
        {
            // A failed sign-in shows text ids 280 and 281 and sends no server request.
            DontDestroy<PopupManager>.Instance.OpenPopupDefault(280, 281, null);
        }
    }

    public bool OnResGoogleLogin(object res)
    {
        // Only the in-memory login type changes here; nothing in this method saves it.
        DontDestroy<SendPacket>.Instance.LoginSaveData.login_type = Common.EAccountLoginType.Google;
        m_botton_facebook.SetActive(true);
        m_botton_facebook_undo.SetActive(false);
        string subject = Singleton<DesignText>.Instance.GetText(81);
        string description = Singleton<DesignText>.Instance.GetText(83);
        DontDestroy<PopupManager>.Instance.OpenPopupDefault(subject, description, null);
        return true;
    }

    private void ChangeAppleLogin()
    {
    }
    private void Callback_AppleLogin(bool success)
    {
    }

    public bool OnResAppleLogin(object res)
    {
        // Same as the Google response, but it hides the Apple undo button and shows text 86.
        DontDestroy<SendPacket>.Instance.LoginSaveData.login_type = Common.EAccountLoginType.Apple;
        m_botton_facebook.SetActive(true);
        m_botton_facebook_undo_apple.SetActive(false);
        string subject = Singleton<DesignText>.Instance.GetText(84);
        string description = Singleton<DesignText>.Instance.GetText(86);
        DontDestroy<PopupManager>.Instance.OpenPopupDefault(subject, description, null);
        return true;
    }
    #endregion
}
