/*
 * Builds and tracks a stack of pop-up windows under this persistent object. Each Open method
 * instantiates a prefab loaded in OnAwake, parents it here and sets its UIPanel depth ten above
 * the pop-up below it. It then pushes the instance onto m_popupList and its Escape handler onto
 * m_closeEventList, two parallel lists; OnKeyDown runs the top handler, while ClosePopup and
 * ClosePopupAll destroy instances and shrink both lists together. A loading flag and a counted
 * network-loading child object make several Open methods return early while a scene change, fade
 * or download screen is up. Texts in the default dialogs are TableServiceText keys, and a key
 * missing from the table is shown as written.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

/// <summary>
/// 팝업을 이용한 UI 관리자
/// </summary>
public class PopupManager : DontDestroy<PopupManager>
{
	/// <summary>
	/// Lowest pop-up panel depth. Each pop-up already on the stack adds 10, so with two open the
	/// next one gets 1020 and NGUI draws it above both.
	/// </summary>
	private const int BASE_DEPTH = 1000;
	/// <summary>
	/// Prefab templates filled once in OnAwake. Every Open method clones one of them and never
	/// changes the template itself.
	/// </summary>
	GameObject m_popupDefafult;
	GameObject m_popupAccountName;
	GameObject m_popupChangeScene;
	GameObject m_popupFadeIn;
	GameObject m_popupLoading;
	/// <summary>
	/// Not a prefab: OnAwake finds this existing child of the manager and hides it. After that it
	/// is only shown and hidden with SetActive, never instantiated.
	/// </summary>
	GameObject m_popupNetworkLoding;
	GameObject m_popupOption;
	GameObject m_popupStageInfo;
	GameObject m_popupCardLevelUp;
	GameObject m_popupDeckBuffList;
	GameObject m_popupNotice;
	GameObject m_popupStore;
	GameObject m_popupStoreBuy;
	GameObject m_popupGetCard;
	GameObject m_popupExtendDeck;
	GameObject m_popupBlackFullText;
	GameObject m_popupAttendance;
	GameObject m_popupCardLevelUpBuy;
	GameObject m_popupActClear;
	GameObject m_popupRandomMatch;
	GameObject m_popupRankRewardNotice;
	GameObject m_popupTutorial;
	GameObject m_popupTalk;
	GameObject m_popupCheatClear;
	/// <summary>
	/// Read in OnAwake, which needs at least three entries; index 1 and the joined indexes 0 and 2
	/// are copied into Global's hash key fields.
	/// </summary>
	public string[] m_securityCode;
	/// <summary>
	/// Open pop-up instances, with the top at the end. Index i here belongs with index i in
	/// m_closeEventList, and the count also sets new depths and default pop-up names.
	/// </summary>
	List<GameObject> m_popupList = new List<GameObject>();
	/// <summary>
	/// Escape handler for each stacked pop-up, kept the same length as m_popupList. A handler that
	/// only returns keeps its pop-up on screen when Escape is pressed.
	/// </summary>
	List<PopupEvent.ButtonDelegate> m_closeEventList = new List<PopupEvent.ButtonDelegate>();

	/// <summary>
	/// Gate for OpenPopupNetworkLoading. While false, open requests are ignored and the counter
	/// does not move.
	/// </summary>
	bool m_useNetworkLoading = false;
	/// <summary>
	/// Number of outstanding network-loading requests. The child stays visible until non-forced
	/// closes bring this to zero or a forced close resets it.
	/// </summary>
	int m_networkLodingCount = 0;

	/// <summary>
	/// Set by OpenPopupChangeScene, OpenFadeIn and OpenLoading. Only ClosePopupLoading and
	/// ClosePopupAll clear it, so ClosePopup alone leaves the lock in place.
	/// </summary>
	bool m_isOpenedLoading = false;

	/// <summary>
	/// Both properties give the same result as IsOpenedPopup: true for any stacked pop-up or an
	/// active loading state.
	/// </summary>
	public bool IsOpend { get { return IsOpenedPopup(); } }
	public bool m_isActive { get { return IsOpenedPopup(); } }
	/// <summary>
	/// Same value as IsOpenedPopupLoading.
	/// </summary>
	public bool isOpenPopupLock { get { return IsOpenedPopupLoading; } }

	/// <summary>
	/// True while the last network-error pop-up is still open; requests that would fail again wait.
	/// </summary>
	public bool IsOpenDisconnectPopup { get { return m_disconnectPopup != null && m_popupList.Contains(m_disconnectPopup); } }
	/// <summary>
	/// Same value as IsOpenDisconnectPopup.
	/// </summary>
	public bool AccountInvalid { get { return IsOpenDisconnectPopup; } }
	/// <summary>
	/// Last pop-up opened by either OpenPopupNetworkError overload. The field is not cleared when
	/// that pop-up closes, which is why IsOpenDisconnectPopup also checks list membership.
	/// </summary>
	GameObject m_disconnectPopup;

	/// <summary>
	/// True while the network-loading child is visible or a loading-type pop-up has set
	/// m_isOpenedLoading. Several Open methods return without doing anything while this holds.
	/// </summary>
	public bool IsOpenedPopupLoading
	{
		get
		{
			if(m_popupNetworkLoding.activeSelf == true || m_isOpenedLoading == true)
			{
				return true;
			}

			return false;
		}
	}


	/// <summary>
	/// 생성과 동시에 팝업 데이터 로드처리
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();

		m_popupDefafult = Resources.Load("UI/Prefabs/Popup/PopupDefault") as GameObject;
		m_popupAccountName = Resources.Load("UI/Prefabs/Popup/PopupAccountName") as GameObject;
		m_popupChangeScene = Resources.Load("UI/Prefabs/Popup/PopupChangeScene") as GameObject;
		m_popupFadeIn = Resources.Load("UI/Prefabs/Popup/PopupFadeIn") as GameObject;
		m_popupLoading = Resources.Load("UI/Prefabs/Popup/PopupLoading") as GameObject;
		// Looked up by name under this object. It must exist, because SetActive is called on it on
		// the next line.
		m_popupNetworkLoding = Util.FindChildObject(this.gameObject, "PopupNetworkLoading");
		m_popupNetworkLoding.SetActive(false);
		// Index 1 becomes the default key and indexes 0 and 2 are joined for the private key. An
		// array with fewer than three entries throws here, before the remaining prefabs are
		// loaded.
		Singleton<Global>.Instance.m_defaultHashKey = m_securityCode[1];
		Singleton<Global>.Instance.m_privateHashKey = m_securityCode[0] + m_securityCode[2];
		m_popupOption = Resources.Load("UI/Prefabs/Popup/PopupOption") as GameObject;
		m_popupStageInfo = Resources.Load("UI/Prefabs/Popup/PopupStageInfo") as GameObject;
		m_popupCardLevelUp = Resources.Load("UI/Prefabs/Popup/PopupCardLevelUp") as GameObject;
		m_popupDeckBuffList = Resources.Load("UI/Prefabs/Popup/PopupDeckBuffList") as GameObject;
		m_popupNotice = Resources.Load("UI/Prefabs/Popup/PopupNotice") as GameObject;
		m_popupStore = Resources.Load("UI/Prefabs/Popup/PopupStore") as GameObject;
		m_popupStoreBuy = Resources.Load("UI/Prefabs/Popup/PopupStoreBuy") as GameObject;
		m_popupGetCard = Resources.Load("UI/Prefabs/Popup/PopupGetCard") as GameObject;
		m_popupExtendDeck = Resources.Load("UI/Prefabs/Popup/PopupExtendDeck") as GameObject;
		m_popupBlackFullText = Resources.Load("UI/Prefabs/Popup/PopupBlackFullText") as GameObject;
		m_popupAttendance = Resources.Load("UI/Prefabs/Popup/PopupAttendance") as GameObject;
		m_popupCardLevelUpBuy = Resources.Load("UI/Prefabs/Popup/PopupCardLevelUpBuy") as GameObject;
		m_popupActClear = Resources.Load("UI/Prefabs/Popup/PopupActClear") as GameObject;
		m_popupRandomMatch = Resources.Load("UI/Prefabs/Popup/PopupRandomMatch") as GameObject;
		m_popupRankRewardNotice = Resources.Load("UI/Prefabs/Popup/PopupRankRewardNotice") as GameObject;
		m_popupTutorial = Resources.Load("UI/Prefabs/Popup/PopupTutorial") as GameObject;
		m_popupTalk = Resources.Load("UI/Prefabs/Popup/PopupTalk") as GameObject;
		m_popupCheatClear = Resources.Load("UI/Prefabs/Popup/PopupCheatClear") as GameObject;

		// The text table is loaded only when it is still empty. The default dialogs below depend
		// on it for every key lookup.
		if(Singleton<TableServiceText>.Instance.Count() == 0)
		{
			Singleton<TableServiceText>.Instance.Load();
		}

		m_isOpenedLoading = false;
	}

	protected override void OnStart()
	{
		base.OnStart();
	}

	/// <summary>
	/// 팝업이 생성되어 있는지 확인
	/// </summary>
	/// <returns></returns>
	public bool IsOpenedPopup()
	{
		// Also counts the loading state, so a visible network-loading child reports "open" even
		// when the stack is empty.
		if (m_popupList.Count > 0 || IsOpenedPopupLoading == true)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// ESC(뒤로가기) 키 입력시 최상단 팝업의 닫기 이벤트 호출
	/// </summary>
	/// <param name="keyCode"></param>
	/// <returns>처리 여부</returns>
	public bool OnKeyDown(KeyCode keyCode)
	{
		// Acts only on Escape with at least one pop-up stacked. It runs the top pop-up's handler
		// instead of destroying the pop-up, so each pop-up decides how Escape closes it. It
		// returns true even when that handler is a no-op lock, so the key still counts as handled.
		if(keyCode == KeyCode.Escape && m_popupList.Count > 0)
		{
			m_closeEventList[m_popupList.Count - 1]();
			return true;
		}

		return false;
	}

	/// <summary>
	/// 서비스 내부 텍스트 테이블의 Key값을 Text값으로 출력
	/// 데이터가 없을 경우에는 Key값이 출력됨
	/// </summary>
	/// <param name="subject">제목</param>
	/// <param name="description">설명</param>
	/// <param name="left">확인(DownCenter타입에서는 출력되지 않음)</param>
	/// <param name="right">청소(Up,Left,Right타입에서는 출력되지 않음)</param>
	/// <param name="callback">이벤트 함수</param>
	public void OpenPopupDefault(string subject, string description, PopupEvent.ButtonDelegate ok, PopupEvent.ButtonDelegate cancel, 
								 string left = "Popup_00006", string right = "Popup_00005") //
	{
		// Each of the four texts is resolved the same way: a table hit gives its Text, and a miss
		// shows the argument as given.
		TableServiceText.Data data = Singleton<TableServiceText>.Instance.GetData(subject);		
		string topText1 = string.Empty;

		if(data == null)
		{
			topText1 = subject;
		}
		else
		{
			topText1 = data.Text;
		}

		data = Singleton<TableServiceText>.Instance.GetData(description);
		string topText2 = string.Empty;
		
		if(data == null)
		{
			topText2 = description;
		}
		else
		{
			topText2 = data.Text;
		}
		data = Singleton<TableServiceText>.Instance.GetData(left);		
		string bottomText1 = string.Empty;

		if(data == null)
		{
			bottomText1 = left;
		}
		else
		{
			bottomText1 = data.Text;

			// Only for the default left key, and only when the table has that key, a non-empty
			// DesignText entry 17 replaces the table text. A custom key keeps its own table text.
			if(left.Equals("Popup_00006") == true)
			{
				string popupOK = Singleton<DesignText>.Instance.GetText(17);

				if(string.IsNullOrEmpty(popupOK) == false)
				{
					bottomText1 = popupOK;
				}
			}
		}

		data = Singleton<TableServiceText>.Instance.GetData(right);		
		string bottomText2 = string.Empty;
		
		if(data == null)
		{
			bottomText2 = right;
		}
		else
		{
			bottomText2 = data.Text;

			// Same rule for the default right key, using DesignText entry 16.
			if(right.Equals("Popup_00005") == true)
			{
				string popupCancel = Singleton<DesignText>.Instance.GetText(16);

				if(string.IsNullOrEmpty(popupCancel) == false)
				{
					bottomText2 = popupCancel;
				}
			}
		}

		// Creation steps shared by every pop-up: instantiate, parent under this manager, centre,
		// set depth from the current stack size, then name by index. For example, the third
		// stacked pop-up is named "2_PopupDefault".
		GameObject popup = Instantiate(m_popupDefafult) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.name = m_popupList.Count + "_PopupDefault";

		UILabel subjectLabel = Util.FindChildObject(popup, "Label_Subject").GetComponent<UILabel>();
		UILabel descriptionLabel = Util.FindChildObject(popup, "Label_Description").GetComponent<UILabel>();
		subjectLabel.text = topText1;
		descriptionLabel.text = topText2;
		
		PopupEvent script = popup.GetComponent<PopupEvent>();
		// ok and cancel go to separate PopupEvent handlers. The Escape handler pushed below is ok
		// itself, so Escape runs the same delegate as the ok action.
		script.m_closeHandler = ok;
		script.m_cancelHandler = cancel;
		
		GameObject buttonLeft = Util.FindChildObject(popup, "Button_Left");
		GameObject buttonCenter = Util.FindChildObject(popup, "Button_Center");
		GameObject buttonRight = Util.FindChildObject(popup, "Button_Right");
		UILabel labelLeft = Util.FindChildObject(popup, "Label_Left").GetComponent<UILabel>();
		UILabel labelCenter = Util.FindChildObject(popup, "Label_Center").GetComponent<UILabel>();
		UILabel labelRight = Util.FindChildObject(popup, "Label_Right").GetComponent<UILabel>();
		// The centre label also gets the right-hand text, but its button is hidden because this
		// layout shows only the left and right buttons.
		labelLeft.text = bottomText1;
		labelCenter.text = bottomText2;
		labelRight.text = bottomText2;
		
		buttonLeft.SetActive(true);
		buttonCenter.SetActive(false);
		buttonRight.SetActive(true);

		// Handler and instance are appended together so the two lists keep matching indexes.
		m_closeEventList.Add(ok);
		m_popupList.Add(popup);
		
		// The open sound plays only when a SoundFXManager instance exists.
		if(DontDestroy<SoundFXManager>.Instance != null)
		{
			DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
		}
	}

	/////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// 서비스 내부 텍스트 테이블의 Key값을 Text값으로 출력
	/// 데이터가 없을 경우에는 Key값이 출력됨
	/// </summary>
	/// <param name="subject">제목</param>
	/// <param name="description">설명</param>
	/// <param name="center">확인q</param>
	/// <param name="callback">이벤트 함수</param>
	public void OpenPopupDefault(string subject, string description, PopupEvent.ButtonDelegate ok = null,				         
	                             string center = "Popup_00005") //
	{
		// One-button variant: subject and description resolve as in the two-button version, but
		// the button text follows a different rule.
		TableServiceText.Data data = Singleton<TableServiceText>.Instance.GetData(subject);		
		string topText1 = string.Empty;
		
		if(data == null)
		{
			topText1 = subject;
		}
		else
		{
			topText1 = data.Text;
		}
		
		data = Singleton<TableServiceText>.Instance.GetData(description);
		string topText2 = string.Empty;
		
		if(data == null)
		{
			topText2 = description;
		}
		else
		{
			topText2 = data.Text;
		}
		// If the centre key is missing from the table, the button labels are left empty rather
		// than showing the key, unlike the two-button variant.
		data = Singleton<TableServiceText>.Instance.GetData(center);		
		string bottomText1 = string.Empty;
		string bottomText2 = string.Empty;
		
		if(data == null)
		{
			bottomText1 = string.Empty;
			bottomText2 = string.Empty;
		}
		else
		{
			bottomText1 = data.Text;
			bottomText2 = data.Text;

			// With the default key, a non-empty DesignText entry 16 replaces the text on the
			// centre and right labels. The left label keeps the table text, but its button is
			// hidden.
			if(center.Equals("Popup_00005") == true)
			{
				string popupOK = Singleton<DesignText>.Instance.GetText(16);
				
				if(string.IsNullOrEmpty(popupOK) == false)
				{
					bottomText1 = popupOK;
				}
			}
		}
		
		GameObject popup = Instantiate(m_popupDefafult) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.name = m_popupList.Count + "_PopupDefault";

		UILabel subjectLabel = Util.FindChildObject(popup, "Label_Subject").GetComponent<UILabel>();
		UILabel descriptionLabel = Util.FindChildObject(popup, "Label_Description").GetComponent<UILabel>();
		subjectLabel.text = topText1;
		descriptionLabel.text = topText2;

		PopupEvent script = popup.GetComponent<PopupEvent>();
		
		// A null ok falls back to ClosePopup, so the button and Escape both simply close this
		// pop-up.
		if(ok == null)
		{
			script.m_okHandler = ClosePopup;
		}
		else
		{
			script.m_okHandler = ok;
		}
		
		GameObject buttonLeft = Util.FindChildObject(popup, "Button_Left");
		GameObject buttonCenter = Util.FindChildObject(popup, "Button_Center");
		GameObject buttonRight = Util.FindChildObject(popup, "Button_Right");
		UILabel labelLeft = Util.FindChildObject(popup, "Label_Left").GetComponent<UILabel>();
		UILabel labelCenter = Util.FindChildObject(popup, "Label_Center").GetComponent<UILabel>();
		UILabel labelRight = Util.FindChildObject(popup, "Label_Right").GetComponent<UILabel>();
		labelLeft.text = bottomText2;
		labelCenter.text = bottomText1;
		labelRight.text = bottomText1;
		
		buttonLeft.SetActive(false);
		buttonCenter.SetActive(true);
		buttonRight.SetActive(false);

		// Pushes the resolved handler rather than the raw argument, so Escape does what the button
		// does even when ok was null.
		m_closeEventList.Add(script.m_okHandler);
		m_popupList.Add(popup);
		
		if(DontDestroy<SoundFXManager>.Instance != null)
		{
			DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
		}
	}

	/// <summary>
	/// DesignText의 Id값으로 출력
	/// </summary>
	/// <param name="subject">제목</param>
	/// <param name="description">설명</param>
	/// <param name="left">확인</param>
	/// <param name="right">청소</param>
	/// <param name="callback">이벤트 함수</param>
	public void OpenPopupDefault(uint subject, uint description, PopupEvent.ButtonDelegate ok, PopupEvent.ButtonDelegate cancel, 
								 string left = "Popup_00006", string right = "Popup_00005") //
	{
		// Turns the ids into text through DesignText and passes the strings on. The string
		// overload then tries them as table keys and shows them unchanged when they are not keys.
		string topText1 = Singleton<DesignText>.Instance.GetText(subject);
		string topText2 = Singleton<DesignText>.Instance.GetText(description);
		
		OpenPopupDefault(topText1, topText2, ok, cancel, left, right);
	}

	/// <summary>
	/// DesignText의 Id값으로 출력
	/// </summary>
	/// <param name="subject">제목</param>
	/// <param name="description">설명</param>
	/// <param name="callback">이벤트 함수</param>
	public void OpenPopupDefault(uint subject, uint description, PopupEvent.ButtonDelegate ok = null,
								 string center = "Popup_00005") //
	{
		string topText1 = Singleton<DesignText>.Instance.GetText(subject);
		string topText2 = Singleton<DesignText>.Instance.GetText(description);
		
		// Same id-to-text step as above, then the one-button overload.
		OpenPopupDefault(topText1, topText2, ok, center);
	}

	/// <summary>
	/// NetworkLoding 팝업팝업을 제어하기 위한 Flag값 셋팅
	/// </summary>
	/// <param name="isUse"></param>
	public void SetUseNetworkLoading(bool isUse)
	{
		// Must be set true before OpenPopupNetworkLoading has any effect.
		m_useNetworkLoading = isUse;
	}

	/// <summary>
	/// NetworkLoading 팝업 생성
	/// </summary>
	public void OpenPopupNetworkLoading()
	{
		// While disabled the call does nothing. A later non-forced close then finds the count at 0
		// and only hides the child.
		if(m_useNetworkLoading == false)
		{
			return;
		}

		// Example: two opens give a count of 2. One close(false) leaves 1 and the child still
		// shown; a second close(false) reaches 0 and hides it.
		m_networkLodingCount++;
		m_popupNetworkLoding.SetActive(true);
	}

	/// <summary>
	/// NetworkLoding 팝업 제거
	/// </summary>
	/// <param name="forceClose">강제 종료 여부 True:팝업 제거 False:Count감소</param>
	public void ClosePopupNetworkLoading(bool forceClose = true)
	{
		// A forced close drops every outstanding request at once, whatever the count was.
		if(forceClose == true)
		{
			m_networkLodingCount = 0;
			m_popupNetworkLoding.SetActive(false);
		}
		else
		{
			m_networkLodingCount--;

			// Clamps at zero, so extra non-forced closes cannot push the count negative and leave
			// later opens needing extra closes.
			if(m_networkLodingCount <= 0)
			{
				m_networkLodingCount = 0;
				m_popupNetworkLoding.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// 네트워크 에러일때 호출하는 팝업
	/// 서비스 내부 텍스트 테이블의 Key값을 Text값으로 출력
	/// 데이터가 없을 경우에는 Key값이 출력됨
	/// </summary>
	/// <param name="errorCode"></param>
	/// <param name="subject">제목</param>
	/// <param name="descriotion">설명</param>
	/// <param name="callback">이벤트 함수</param>
	public void OpenPopupNetworkError(int errorCode, string subject, string descriotion, 
	                                  PopupEvent.ButtonDelegate ok = null,
									  string center = "Popup_00005") //
	{
		// Builds the title in three ways. A table hit gives "Text(code)". On a miss, a DesignText
		// error title for the code gives "title(code)". If there is no error title, it falls back
		// to "subject(code)"; for example, a missing key "X" with code 12 and no error title gives
		// "X(12)".
		TableServiceText.Data data = Singleton<TableServiceText>.Instance.GetData(subject);
		string titleError;

		if(data == null)
		{
			// 그래도 없음 기본 문제이므로 에러 코드와 서버 메시지 출력
			string title = Singleton<DesignText>.Instance.GetErrorTitle((uint)errorCode);

			if(string.IsNullOrEmpty(title) == true)
			{
				titleError = Util.StringFormat("{0}({1})", subject, errorCode);
			}
			else
			{
				titleError = Util.StringFormat("{0}({1})", title, errorCode);
				// When a DesignText error title exists, its error message also replaces the
				// caller's description.
				descriotion = Singleton<DesignText>.Instance.GetErrorMessage((uint)errorCode);
			}
		}
		else
		{
			// 서버에서 보내준 에러에 따른 팝업 출력
			titleError = Util.StringFormat("{0}({1})", data.Text, errorCode);
		} 

		// OpenPopupDefault always appends, so the last list entry is the pop-up just created.
		// Recording it here is what lets IsOpenDisconnectPopup find it.
		OpenPopupDefault (titleError, descriotion, ok, center);
		m_disconnectPopup = m_popupList[m_popupList.Count - 1];
	}
	
	/// <summary>
	/// 네트워크 에러일때 호출하는 팝업
	/// 서비스 내부 텍스트 테이블의 Key값을 Text값으로 출력
	/// 데이터가 없을 경우에는 Key값이 출력됨
	/// </summary>
	/// <param name="errorCode"></param>
	/// <param name="subject">제목</param>
	/// <param name="description">설명</param>
	/// <param name="left">재시도</param>
	/// <param name="right">닫기</param>
	/// <param name="callback">이벤트 함수</param>
	public void OpenPopupNetworkError(int errorCode, string subject, string description, 
	                                  PopupEvent.ButtonDelegate ok, PopupEvent.ButtonDelegate cancel,
									  string left = "Popup_00006", string right = "Popup_00005") //
	{
		TableServiceText.Data data = Singleton<TableServiceText>.Instance.GetData(subject);
		string titleError;

		if(data == null)
		{
			// 알려진 에러가 아님 기본 문제이므로 에러 코드와 서버 메시지 출력
			string title = Singleton<DesignText>.Instance.GetErrorTitle((uint)errorCode);

			if(string.IsNullOrEmpty(title) == true)
			{
				titleError = Util.StringFormat("{0}({1})", subject, errorCode);
			}
			else
			{
				titleError = Util.StringFormat("{0}({1})", title, errorCode);
				description = Singleton<DesignText>.Instance.GetErrorMessage((uint)errorCode);
			}
		}
		else
		{
			// 서버에서 보내준 에러에 따른 팝업 출력
			titleError = Util.StringFormat("{0}({1})", data.Text, errorCode);

			// The description is looked up only when the subject was a table key. A hit appends
			// the logged-in account name on a new line; a miss keeps the description as given.
			TableServiceText.Data data2 = Singleton<TableServiceText>.Instance.GetData(description);
			
			if(data2 != null)
			{
				description = Util.StringFormat("{0}\n(AccountName:{1})", data2.Text, DontDestroy<SendPacket>.Instance.LoginSaveData.account_name);
			}
		}
		
		// Two-button dialog: Escape runs ok, as in the string overload.
		OpenPopupDefault(titleError, description, ok, cancel, left, right);
		m_disconnectPopup = m_popupList[m_popupList.Count - 1];
	}
	
	/// <summary>
	/// AccountName의 갑이 변경 됐을때 팝업 출력
	/// </summary>
	public void OpenPopupAccountName()
	{
		// A fixed pop-up with no text setup. Escape closes it through ClosePopup.
		GameObject popup = Instantiate(m_popupAccountName) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;		

		m_closeEventList.Add(() =>
			{
				ClosePopup();
			});

		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}

	/// <summary>
	/// Scene 이동시에 출력되는 팝업
	/// </summary>
	/// <param name="callback">Scene 변경시 Sound 자원 정리</param>
	public void OpenPopupChangeScene(PopupEvent.ButtonDelegate open)
	{
		// Refuses to open while any loading state is on. Setting the flag makes later loading and
		// many other Open calls return early until ClosePopupLoading or ClosePopupAll clears it.
		if(IsOpenedPopupLoading == true)
		{
			return ;
		}
	
		m_isOpenedLoading = true;
		GameObject popup = Instantiate(m_popupChangeScene) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		
		PopupChangeScene script = popup.GetComponent<PopupChangeScene>();
		// The caller's delegate is handed to PopupChangeScene as its open handler.
		script.m_openHandler = open;

		// No-op Escape handler, so Escape cannot close the scene-change screen.
		m_closeEventList.Add(() =>
		{
			// 강제종료 방지
			return ;
		});
		m_popupList.Add(popup);
	}

	/// <summary>
	/// 튜토리얼 정보를 기준으로 화면전환시
	/// </summary>
	public void OpenFadeIn()
	{
		// Shows nothing while the tutorial flag is false. Unlike the other loading pop-ups, it
		// does not check IsOpenedPopupLoading, so it can stack on top of a loading screen.
		if(Singleton<Option>.Instance.m_isPlayedTutorialTCG == false) 
		{
			return ;
		}

		m_isOpenedLoading = true;
		GameObject popup = Instantiate(m_popupFadeIn) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;

		m_closeEventList.Add(() =>
		{
			// 강제종료 방지
			return ;
		});
		m_popupList.Add(popup);
	}


	/// <summary>
	/// PopupController::LoadingUpload() 함수에서 Web Bundle 파일을 다운로드 하는 도중
	/// 강제 종료가 일어나지 않도록 처리 (진행 바 : Util::GetLoadWWWPregress)
	/// </summary>
	public void OpenLoading(string icon = null)
	{
		// A second loading screen is never stacked while any loading state is on.
		if(this.IsOpenedPopupLoading == true)
		{
			return;
		}

		m_isOpenedLoading = true;
		GameObject popup = Instantiate (m_popupLoading) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		// The Icon child's sprite is set to the given name; by default that is null.
		Util.FindChildObject(popup, "Icon").GetComponent<UISprite>().spriteName = icon;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;

		m_closeEventList.Add(() =>
		{
			// 강제종료 방지
			return ;
		});
		m_popupList.Add(popup);		
	}

	/// <summary>
	/// 옵션창 팝업 생성
	/// </summary>
	public void OpenOption()
	{
		// Option, stage info and deck buff pop-ups are blocked while a loading state is on.
		if(IsOpenedPopupLoading == true)
		{
			return ;
		}

		GameObject popup = Instantiate(m_popupOption) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;

		m_closeEventList.Add(() =>
		{
			// Escape goes through the pop-up's own close-button handler, not straight through
			// ClosePopup.
			popup.GetComponent<PopupOption>().OnClick_Close();
		});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 스테이지 정보 확인 팝업 생성
	/// </summary>
	/// <param name="actMapID"></param>
	/// <param name="stageMapID"></param>
	public void OpenStageInfo(uint actMapID, uint stageMapID)
	{
		if(IsOpenedPopupLoading == true)
		{
			return ;
		}
		
		// The stage ids are written to shared Global data before the pop-up is created.
		Singleton<Global>.Instance.m_stageInfoData.stage_id = actMapID;
		Singleton<Global>.Instance.m_stageInfoData.challenge_num = stageMapID;
		
		GameObject popup = Instantiate(m_popupStageInfo) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupStageInfo>().OnClick_Close();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 카드 레벨 업 팝업 생성
	/// </summary>
	/// <param name="card"></param>
	public void OpenCardLevelUp(Card card)
	{
		GameObject popup = Instantiate(m_popupCardLevelUp) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;

		// The card is passed through a static on PopupCardLevelUp after the instance exists. No
		// sound is played for this pop-up.
		PopupCardLevelUp.SetCard(card);
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupCardLevelUp>().OnClick_Close();
			});
		m_popupList.Add(popup);
	}
	
	/// <summary>
	/// 덱을 구성하고 있는 카드들에 부여되어 있는 특수속성 정보
	/// </summary>
	public void OpenDeckBuffList()
	{
		if(IsOpenedPopupLoading == true)
		{
			return ;
		}
		
		GameObject popup = Instantiate(m_popupDeckBuffList) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupDeckBuffList>().OnClick_Close();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 공지 팝업 생성
	/// </summary>
	/// <param name="notice"></param>
	public void OpenNotice(game.tbl_notice notice)
	{
		GameObject popup = Instantiate(m_popupNotice) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		// The notice data is set on the new instance before it is pushed.
		popup.GetComponent<PopupNotice>().SetNotice(notice);
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupNotice>().OnClick_Close();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}

	/// <summary>
	/// 스토어 팝업 생성
	/// </summary>
	/// <param name="tabIndex"></param>
	public void OpenStore(int tabIndex = 0)
	{
		GameObject popup = Instantiate(m_popupStore) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		// The start tab is set through a static after instantiation, and no sound is played.
		PopupStore.m_startTabIndex = tabIndex;
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupStore>().OnClick_Close();
			});
		m_popupList.Add(popup);
	}

	/// <summary>
	/// 스토어 확인 팝업 생성
	/// </summary>
	/// <param name="item"></param>
	public void OpenStoreBuy(StoreItem item)
	{
		GameObject popup = Instantiate(m_popupStoreBuy) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupStoreBuy>().SetItem(item);
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupStoreBuy>().OnClick_Close();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 획득 보상 알림 메시지 취득
	/// </summary>
	/// <param name="ap"></param>
	/// <param name="cp"></param>
	/// <param name="lp"></param>
	/// <returns></returns>
	private string GetRewardMsg(uint ap, uint cp, uint lp)
	{
		// Reuses the shared Util.STRING_BUILDER, cleared first. The result is taken with ToString
		// before any other code can reuse the builder.
		Util.STRING_BUILDER.Remove(0, Util.STRING_BUILDER.Length);
		
		if(ap > 0)
		{
			// The format strings come from DesignText entries 27, 26 and 28, and each receives its
			// amount as {0}.
			string format = Singleton<DesignText>.Instance.GetText(27); 
			Util.STRING_BUILDER.AppendFormat(format, ap);
		}
		if(cp > 0)
		{
            // A line break is added only between parts. For example, ap 0, cp 5 and lp 3 give the
            // cp text, a newline, then the lp text; all zeros return an empty string.
            if(Util.STRING_BUILDER.Length > 0)
            {
                Util.STRING_BUILDER.AppendLine();
            }
            string format = Singleton<DesignText>.Instance.GetText(26); 
			Util.STRING_BUILDER.AppendFormat(format, cp);	
		}
		if(lp > 0)
        {
            if (Util.STRING_BUILDER.Length > 0)
            {
                Util.STRING_BUILDER.AppendLine();
            }

			string format = Singleton<DesignText>.Instance.GetText(28); 
			Util.STRING_BUILDER.AppendFormat(format, lp);
		}
			
		return Util.STRING_BUILDER.ToString();
	}
	
	/// <summary>
	/// 획득 보상 알림 팝업 생성 (AP, CP, LP)
	/// </summary>
	/// <param name="rewardPack"></param>
	public void OpenGetRewardPack(List<Common.RewardPack> rewardPack)
	{		
		// Totals are uint sums over every pack in the list.
		List<Common.RewardPack> list = rewardPack;
		uint ap = 0;
		uint cp = 0;
		uint lp = 0;
		
		for(int i = 0; i < list.Count; i++)
		{
			ap += list[i].AP;
			cp += list[i].CP;
			lp += list[i].LP;
		}
		string msg = GetRewardMsg(ap, cp, lp);
		
		// With any points, a summary dialog comes first, and its OK closes it before showing the
		// card step. With none, the code goes straight to the card step.
		if(string.IsNullOrEmpty(msg) == false)
		{
			string title = Singleton<DesignText>.Instance.GetText(24);
			OpenPopupDefault(
                title, 
                msg, 
                new PopupEvent.ButtonDelegate(()=>
                { 
                    // Closes the summary dialog, the top entry when OK is pressed, before the card
                    // pop-up is pushed.
                    DontDestroy<PopupManager>.Instance.ClosePopup();
                    OpenGetCard(list);
                }), 
                "Popup_00005");
		}
		else
		{
			OpenGetCard(list);
		}
	}	
	
	/// <summary>
	/// 획득 보상 알림 팝업 생성 (GiftBox)
	/// </summary>
	/// <param name="rewardPack"></param>
	public void OpenGetGiftBox(List<account.tbl_gift_box> rewardPack)
	{		
		List<account.tbl_gift_box> list = rewardPack;
		uint ap = 0;
		uint cp = 0;
		uint lp = 0;
		
		for(int i = 0; i < list.Count; i++)
		{
			// Only AP, CP and LP entries add to the totals; other types are left for the card
			// step.
			switch(list[i].bxg_type)
			{
			case (byte)Common.EObjectType.AP:
				ap += list[i].bxg_count;
				break;
			case (byte)Common.EObjectType.CP:
				cp += list[i].bxg_count;
				break;
			case (byte)Common.EObjectType.LP:
				lp += list[i].bxg_count;
				break;
			}
		}
		string msg = GetRewardMsg(ap, cp, lp);
		
		if(string.IsNullOrEmpty(msg) == false)
		{
			string title = Singleton<DesignText>.Instance.GetText(24);
			OpenPopupDefault(
                title, 
                msg,
                new PopupEvent.ButtonDelegate(() => {
                    DontDestroy<PopupManager>.Instance.ClosePopup();
                    OpenGetCard(list);
                }), 
                "Popup_00005");
		}
		else
		{
			OpenGetCard(list);
		}
	}		
	
	/// <summary>
	/// 획득 보상 알림 팝업 생성 (RewardPack)
	/// </summary>
	/// <param name="rewardPack"></param>
	private int OpenGetCard(List<Common.RewardPack> rewardPack)
	{
		// SetCardList returns how many entries it accepted. Zero means no card pop-up is opened
		// and 0 is returned.
		int count = PopupGetCard.SetCardList(rewardPack);
		
		if(count == 0)
        {
            return 0;
        }

        OpenGetCard();
        return count;
	}
	
	/// <summary>
	/// 획득 보상 알림 팝업 생성 (GiftBox)
	/// </summary>
	/// <param name="rewardPack"></param>
	private int OpenGetCard(List<account.tbl_gift_box> rewardPack)
	{
		int count = PopupGetCard.SetCardList(rewardPack);
		
		if(count == 0)
			return 0;
		
		OpenGetCard();
		return count;
	}

    private void OpenGetCard()
    {
        // The card pop-up reads its list from what SetCardList stored, so this must run only after
        // that call.
        GameObject popup = Instantiate(m_popupGetCard) as GameObject;
        popup.transform.parent = this.transform;
        popup.transform.localPosition = Vector3.zero;
        int depth = BASE_DEPTH + m_popupList.Count * 10;
        popup.GetComponent<UIPanel>().depth = depth;

        m_closeEventList.Add(() =>
        {
            popup.GetComponent<PopupGetCard>().OnClick_Close();
        });
        m_popupList.Add(popup);
    }

	/// <summary>
	/// 덱 확장 다이얼로그 팝업 생성
	/// </summary>
	/// <param name="cost"></param>
	public void OpenExtendDeck(string cost)
	{
		GameObject popup = Instantiate(m_popupExtendDeck) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		// The cost string is passed straight to the price label.
		popup.GetComponent<PopupExtendDeck>().SetPriceLabel(cost);

		m_closeEventList.Add(() =>
		{
			popup.GetComponent<PopupExtendDeck>().OnClick_Close();
		});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 블랙 박스 메시지 팝업 생성
	/// </summary>
	/// <param name="leftMsg"></param>
	/// <param name="rightMsg"></param>
	public void OpenBlackFullText(string leftMsg, string rightMsg)
	{
		GameObject popup = Instantiate(m_popupBlackFullText) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupBlackFullText>().SetText(leftMsg, rightMsg);
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupBlackFullText>().OnClick_Close();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 이벤트창 팝업 생성
	/// callback함수를 null로 처리한 경우 이미지가 클릭되지 않음
	/// </summary>
	/// <param name="event_url"></param>
	/// <param name="thumb_url"></param>
	/// <param name="callback"></param>
	public void OpenAttendance(string event_url, string thumb_url, string packetId, PopupEvent.ButtonDelegate callback)
	{
		GameObject popup = Instantiate(m_popupAttendance) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupAttendance>().SetUI(event_url, thumb_url, packetId, callback);
		
		m_closeEventList.Add(() => 
		{
			// Escape runs the centre-button handler rather than a plain close.
			popup.GetComponent<PopupAttendance>().OnClick_CenterButton();
		});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 카드 레벨업 확인 팝업 생성
	/// callback함수에 null을 입력할 경우 닫기 버튼으로 연동
	/// </summary>
	/// <param name="message"></param>
	/// <param name="callback"></param>
	public void OpenCardLevelUpBuy(string message, PopupEvent.ButtonDelegate callback)
	{
		// Duplicate guard: a child with the prefab's name means this pop-up is already open, so
		// the call is logged and ignored.
		if(Util.FindChildObject(this.gameObject, m_popupCardLevelUpBuy.name) != null)
		{
			Debug.Log("=====> m_popupCardLevelUpBuy is Live <=====");
			return ;
		}

		GameObject popup = Instantiate(m_popupCardLevelUpBuy) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		// Renaming the instance to the prefab's name is what lets the check above find it, since
		// Unity otherwise adds "(Clone)" to the name.
		popup.transform.name = m_popupCardLevelUpBuy.transform.name;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupCardLevelUpBuy>().SetUI(message, callback);
		
		m_closeEventList.Add(() =>
			{
				// Escape acts as the cancel button.
				popup.GetComponent<PopupCardLevelUpBuy>().OnClick_Cancel();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 빠른 대전 다이얼로그 팝업 생성
	/// </summary>
	/// <param name="message"></param>
	/// <param name="grade"></param>
	/// <param name="callback"></param>
	public void OpenRandomMatch(string message, int grade, PopupEvent.ButtonDelegate callback)
	{
		// Same duplicate guard and renaming as OpenCardLevelUpBuy.
		if(Util.FindChildObject(this.gameObject, m_popupRandomMatch.name) != null)
		{
			Debug.Log("=====> m_popupRandomMatch is Live <=====");
			return ;
		}
		
		GameObject popup = Instantiate(m_popupRandomMatch) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		popup.transform.name = m_popupRandomMatch.transform.name;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupRandomMatch>().SetUI(message, grade, callback);
		
		m_closeEventList.Add(() =>
			{
				popup.GetComponent<PopupRandomMatch>().OnClick_Cancel();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 스테이지에 대한 클리어 처리시 호출 팝업
	/// </summary>
	/// <param name="historyID"></param>
	/// <param name="callback"></param>
	public void OpenActClear(int historyID, PopupEvent.ButtonDelegate callback)
	{
		GameObject popup = Instantiate(m_popupActClear) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupActClear>().SetUI(historyID, callback);
		
		m_closeEventList.Add(() =>
			{
				// Escape acts as the OK button, so the caller's callback path runs.
				popup.GetComponent<PopupActClear>().OnClick_OK();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 랭크 보상 결과 알림 팝업 생성
	/// </summary>
	/// <param name="message"></param>
	/// <param name="callback"></param>
	public void OpenRankRewardNotice(string message, PopupEvent.ButtonDelegate callback)
	{
		GameObject popup = Instantiate(m_popupRankRewardNotice) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupRankRewardNotice>().SetUI(message, callback);
		
		m_closeEventList.Add(() =>
			{
				// Escape goes through the pop-up's close handler.
				popup.GetComponent<PopupRankRewardNotice>().OnClick_Close();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 튜토리얼 알림 팝업 생성
	/// </summary>
	public void OpenTotorial()
	{
		GameObject popup = Instantiate(m_popupTutorial) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		
		m_closeEventList.Add(() =>
			{
				// Escape simply pops this pop-up.
				ClosePopup();
			});
		m_popupList.Add(popup);
		DontDestroy<SoundFXManager>.Instance.PlayOneShotFromID(uint.Parse("1006"), 1.0f);
	}
	
	/// <summary>
	/// 대화창 팝업 생성
	/// </summary>
	/// <param name="messages"></param>
	/// <param name="callback"></param>
	public void OpenTalk(string[] messages, PopupEvent.ButtonDelegate callback)
	{
		GameObject popup = Instantiate(m_popupTalk) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		popup.GetComponent<PopupTalk>().SetUi (messages, callback);
		
		// No-op Escape handler, so the talk window stays open until its own UI closes it.
		m_closeEventList.Add(() =>
			{
				// 강제종료 방지
				return;
			});
		m_popupList.Add(popup);
	}
	
	/// <summary>
	/// 진화 처리시 호출
	/// </summary>
	public void OpenCheatClear()
	{
		// Escape pops it, and no sound is played on open.
		GameObject popup = Instantiate(m_popupCheatClear) as GameObject;
		popup.transform.parent = this.transform;
		popup.transform.localPosition = Vector3.zero;
		int depth = BASE_DEPTH + m_popupList.Count * 10;
		popup.GetComponent<UIPanel>().depth = depth;
		
		m_closeEventList.Add(() =>
			{
				ClosePopup();
			});
		m_popupList.Add(popup);

	}

	/// <summary>
	/// 로딩 팝업 강제 종료(팝업 생성 최상단이 업데이트 팝업일 경우 강제 종료가 가능해짐)
	/// </summary>
	public void ClosePopupLoading()
	{
		// Pops whatever is on top, so it should be called while the loading pop-up is the top
		// entry. The network-loading child is not touched.
		ClosePopup();
		m_isOpenedLoading = false;
	}
	
	/// <summary>
	/// 최상단 팝업 닫기
	/// </summary>
	public void ClosePopup()
	{
		if(m_popupList.Count > 0)
		{
			// Order matters: the close-event index is read before m_popupList shrinks, so both
			// lists drop the same top index. Calling this on an empty stack does nothing.
			Destroy(m_popupList[m_popupList.Count - 1]);
			m_closeEventList.RemoveAt(m_popupList.Count - 1);
			m_popupList.RemoveAt(m_popupList.Count - 1);
		}
	}

	/// <summary>
	/// 모든 팝업 닫기
	/// </summary>
	public void ClosePopupAll()
	{
		// Destroys every stacked instance, then clears both lists and the loading flag. The
		// network-loading child, its counter and m_disconnectPopup are left as they are.
		for(int i = 0; i < m_popupList.Count; i++)
		{
			Destroy(m_popupList[i]);
		}
		m_closeEventList.Clear();
		m_popupList.Clear();
		m_isOpenedLoading = false;
	}
}
