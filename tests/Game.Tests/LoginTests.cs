/*
 * Drives the title and login flow against the fixture's server: guest creation, login from the
 * saved data, name errors, the session timeout, Google sign-in and linking, and logout. Scene
 * boots the client, builds the AdventureMenu objects through Menu, fits out the popup prefabs from
 * Resources, and hooks Level onto EngineLoop.LevelLoaded so scene objects are built again when
 * AdventureMenu or OTPError loads. xUnit calls Dispose after each test, which unhooks Level and
 * signs out of Play Games. The static title is replaced each time Menu runs, so tests use the one
 * from the latest Scene; NewGuest goes from a fresh Scene through the Guest button and the name
 * popup to BOSS_LEAGUE.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoginTests : IDisposable
{
	/// <summary>
	/// Set by Menu; each Scene replaces it with the new title screen.
	/// </summary>
	static Title title;

	// The boot scene behind the signature check, then the AdventureMenu scene's managers and panels, up to TALMERIA_CI
	// (design tables patched, saved login read); the popups' prefabs (blank placeholders) get what their scripts read. A
	// level loaded later gets its scene's objects again.
	static void Scene(string dataFolder = null)
	{
		GameFixture.Boot();
		// When a folder is given, ENGINE_DATA_PATH is set before the boot continues; the
		// saved-login test passes the current value so the second start reads the first start's
		// saved login.
		if (dataFolder != null)
		{
			Environment.SetEnvironmentVariable("ENGINE_DATA_PATH", dataFolder);
		}
		// Each Scene starts with no Play Games user.
		SignIn.PlayGamesSession.SignOut();
		EngineLoop.RunFrames(2);
		SendPacket.Instance.SetStart();
		new GameObject("StateManager").AddComponent<StateManager>();
		new GameObject("TutorialMenuManager").AddComponent<TutorialMenuManager>();
		new GameObject("KochavaManager").AddComponent<KochavaManager>();
		new GameObject("SoundFXManager").AddComponent<AudioSource>().gameObject.AddComponent<SoundFXManager>();
		Menu();
		GameObject prefab = Prefab("PopupAccountName");
		// Prefab returns null once the prefab already has a UIPanel, that is after an earlier
		// Scene in the same run fitted it out, so scripts and children are added only once.
		if (prefab != null)
		{
			prefab.AddComponent<PopupAccountName>();
			Child(prefab, "Input").AddComponent<UIInput>();
		}
		GameFixture.PopupDefault();
		prefab = Prefab("PopupOption");
		if (prefab != null)
		{
			PopupOption option = prefab.AddComponent<PopupOption>();
			option.m_soundOffObj = Child(prefab, "SoundOff");
			option.m_txt_id = Child(prefab, "Label_Id").AddComponent<UILabel>();
			option.m_botton_facebook = Child(prefab, "Button_Linked");
			option.m_botton_facebook_undo = Child(prefab, "Button_Google");
			option.m_botton_facebook_undo_apple = Child(prefab, "Button_Apple");
		}
		// Removing before adding keeps a single subscription, however often Scene runs.
		EngineLoop.LevelLoaded -= Level;
		EngineLoop.LevelLoaded += Level;
		EngineLoop.RunFrames(2);
		// Popups opened during the boot are closed before waiting for TALMERIA_CI.
		PopupManager.Instance.ClosePopupAll();
		Assert.True(GameFixture.RunUntil(() => In(StateManager.eState.TALMERIA_CI), 20f));
	}

	public void Dispose()
	{
		EngineLoop.LevelLoaded -= Level;
		SignIn.PlayGamesSession.SignOut();
	}

	static void Level(string name)
	{
		if (name == "AdventureMenu")
		{
			Menu();
		}
		if (name == "OTPError")
		{
			new GameObject("OTPError").AddComponent<OTPError>();
		}
	}

	// UI Root/MenuRoot with the panels the login chain and BOSS_LEAGUE touch, and the title.
	static void Menu()
	{
		GameObject root = Child(new GameObject("UI Root"), "MenuRoot");
		foreach (string panel in new[] { "Panel_PatternBG", "Panel_TopUI", "Panel_BottomUI", "Panel_LeagueRanking", "Panel_StoryNote", "Panel_LeagueBoss", "Panel_Tutorial", "Panel_TutorialMenu", "Panel_TalmeriaCI", "Panel_PatchTable" })
		{
			// The panels start inactive; only the top UI and patch table get scripts.
			Child(root, panel).SetActive(false);
		}
		Util.FindChildObject(root, "Panel_TopUI").AddComponent<MenuTopUI>();
		Util.FindChildObject(root, "Panel_PatchTable").AddComponent<PatchTable>();
		GameObject panelTitle = Child(root, "Panel_Title");
		foreach (string part in new[] { "Panel_Background", "Panel_Pattern", "Panel_Subject", "Panel_Button", "Button_Start", "Button_Login", "Button_Guest" })
		{
			Child(panelTitle, part).AddComponent<UIPanel>();
		}
		// The title script is added after its parts exist under it.
		title = panelTitle.AddComponent<Title>();
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = (GameObject)Resources.Load("UI/Prefabs/Popup/" + name);
		if (prefab.GetComponent<UIPanel>() != null)
		{
			return null;
		}
		prefab.AddComponent<UIPanel>();
		return prefab;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// Types the name into the open name popup and presses its button.
	static void EnterName(string name)
	{
		PopupAccountName popup = PopupManager.Instance.GetComponentInChildren<PopupAccountName>();
		Util.FindChildObject(popup.gameObject, "Input").GetComponent<UIInput>().value = name;
		popup.OnClick_CenterButton();
	}

	// The last message popup opened.
	static PopupEvent Message()
	{
		PopupEvent[] open = PopupManager.Instance.GetComponentsInChildren<PopupEvent>();
		// Returns the last PopupEvent found under the PopupManager, or null when none is open.
		return open.Length == 0 ? null : open[open.Length - 1];
	}

	// Whether the last message popup is the error popup of this code: its title ends with the code.
	static bool Shows(Common.EErrorCode code)
	{
		PopupEvent popup = Message();
		// For a code with the number 12, for example, the subject must end in "(12)".
		return popup != null && Util.FindChildObject(popup.gameObject, "Label_Subject").GetComponent<UILabel>().text.EndsWith("(" + (int)code + ")");
	}

	static bool In(StateManager.eState state)
	{
		return StateManager.Instance.eCurState == state;
	}

	static void NewGuest(string name)
	{
		Scene();
		title.OnClick_Guest();
		EnterName(name);
		Assert.True(GameFixture.RunUntil(() => In(StateManager.eState.BOSS_LEAGUE), 20f));
	}

	[Fact]
	public void NewAccountIsCreatedAndLogsInAgainFromItsSavedLogin()
	{
		NewGuest("Newcomer");
		long serial = SendPacket.Instance.LoginSaveData.account_serial_no;
		Assert.NotEqual(0, serial);
		Assert.True(Util.FindChildObject(StateManager.Instance.objRootMenu, "Panel_LeagueBoss").activeSelf);
		// The saved login file must not hold the account name as plain text.
		string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "LoginData_Dev"));
		Assert.DoesNotContain("Newcomer", saved);

		// The game starts again on this device: TALMERIA_CI reads the saved login, Start logs in with it.
		Scene(Environment.GetEnvironmentVariable("ENGINE_DATA_PATH"));
		Assert.Equal("Newcomer", SendPacket.Instance.LoginSaveData.account_name);
		// After the second start the attendance day reads 1.
		Assert.Equal(1, Option.Instance.m_attendanceDay);
		title.RefreshButton();
		Assert.True(Util.FindChildObject(title.gameObject, "Button_Start").activeSelf);
		title.OnClick_Start();
		Assert.True(GameFixture.RunUntil(() => In(StateManager.eState.BOSS_LEAGUE), 20f));
		Assert.Equal(serial, Global.Instance.m_accountInfo.account_serial_no);
	}

	[Fact]
	public void EmptyAndTakenNamesGetTheirErrors()
	{
		NewGuest("Taken");

		Scene();
		title.OnClick_Guest();
		// An empty name sends nothing, so no ResLogin is pending; a single space does reach the
		// server and gets Account_Empty_Name.
		EnterName("");
		Assert.False(SendPacket.Instance._Receives.ContainsKey("ResLogin"));
		EnterName(" ");
		Assert.True(GameFixture.RunUntil(() => Shows(Common.EErrorCode.Account_Empty_Name), 20f));
		// "Taken" already belongs to the account from NewGuest, so the server answers with the
		// duplicate-name error.
		EnterName("Taken");
		Assert.True(GameFixture.RunUntil(() => Shows(Common.EErrorCode.Account_Dulplicated_Name), 20f));
		Assert.False(In(StateManager.eState.BOSS_LEAGUE));
	}

	[Fact]
	public void StaleTokenGetsTheSessionTimeoutAndLogsInAgain()
	{
		NewGuest("Sleeper");
		// The same account logs in on another device; the keep-alive then carries this device's stale token.
		GameFixture.Server.State.Login(GameFixture.Server.State.FindByName("Sleeper"));
		// 183 frames of a third of a second each move the game clock forward about 61 seconds.
		for (int frame = 0; frame < 183; frame++)
		{
			EngineLoop.RunFrame(1f / 3);
		}
		Assert.True(GameFixture.RunUntil(() => Shows(Common.EErrorCode.Invalid_Otp), 20f));
		Assert.True(Global.Instance.m_sessionTimeOut);

		// Closing the error popup goes back to TALMERIA_CI with the saved login kept, and Start
		// logs in again.
		Message().OnClick_CenterButton();
		Assert.True(GameFixture.RunUntil(() => In(StateManager.eState.TALMERIA_CI), 20f));
		Assert.Equal("Sleeper", SendPacket.Instance.LoginSaveData.account_name);
		title.OnClick_Start();
		Assert.True(GameFixture.RunUntil(() => In(StateManager.eState.BOSS_LEAGUE), 20f));
	}

	[Fact]
	public void GoogleSignInNeedsASignedInUser()
	{
		Scene();
		title.OnClick_Login();
		// Without a signed-in user nothing is sent, and the message shows design text 281.
		Assert.False(SendPacket.Instance._Receives.ContainsKey("ResLogin"));
		Assert.Equal(DesignText.Instance.GetText(281), Util.FindChildObject(Message().gameObject, "Label_Description").GetComponent<UILabel>().text);

		// Signed in, an unknown Google user is asked for a name and gets an account linked to its id.
		SignIn.PlayGamesSession.SignIn("google-7");
		title.OnClick_Login();
		Assert.True(GameFixture.RunUntil(() => PopupManager.Instance.GetComponentInChildren<PopupAccountName>() != null, 20f));
		EnterName("Googler");
		Assert.True(GameFixture.RunUntil(() => In(StateManager.eState.BOSS_LEAGUE), 20f));
		Assert.Equal(Common.EAccountLoginType.Google, SendPacket.Instance.LoginSaveData.login_type);
		Assert.Equal("google-7", SendPacket.Instance.LoginSaveData.login_id);
	}

	[Fact]
	public void GuestLinksGoogleAndLogsOut()
	{
		NewGuest("Linker");
		PopupManager.Instance.OpenOption();
		EngineLoop.RunFrame();
		PopupOption option = PopupManager.Instance.GetComponentInChildren<PopupOption>();
		// The first link attempt has no signed-in user: it is confirmed, but no ResGoogleLogin
		// request is sent.
		option.OnClick_GoogleLogin();
		Message().OnClick_RightButton();
		Assert.False(SendPacket.Instance._Receives.ContainsKey("ResGoogleLogin"));

		SignIn.PlayGamesSession.SignIn("google-8");
		option.OnClick_GoogleLogin();
		Message().OnClick_RightButton();
		Assert.True(GameFixture.RunUntil(() => !SendPacket.Instance._Receives.ContainsKey("ResGoogleLogin"), 20f));
		Assert.Equal("google-8", GameFixture.Server.State.FindByName("Linker").info.login_id);
		// The saved login is read back from storage to check that the login type stored there is
		// Google.
		SendPacket.Instance.LoadLoginData();
		Assert.Equal(Common.EAccountLoginType.Google, SendPacket.Instance.LoginSaveData.login_type);

		// Logout, once confirmed, clears the saved login and the Play Games user and brings back
		// the Guest button.
		option.OnClick_LogOut();
		Message().OnClick_RightButton();
		Assert.True(GameFixture.RunUntil(() => In(StateManager.eState.TALMERIA_CI), 20f));
		Assert.Equal("", SendPacket.Instance.LoginSaveData.account_name);
		Assert.Equal(0, SendPacket.Instance.LoginSaveData.account_serial_no);
		Assert.Equal("", SignIn.PlayGamesSession.UserId);
		Assert.True(Util.FindChildObject(title.gameObject, "Button_Guest").activeSelf);
	}
}
