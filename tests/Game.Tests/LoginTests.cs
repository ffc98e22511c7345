using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoginTests
{
	// The boot scene behind the signature check, the StateManager and the AdventureMenu panels the login chain touches.
	static Title Scene(string dataFolder = null)
	{
		GameFixture.Boot();
		if (dataFolder != null)
		{
			Environment.SetEnvironmentVariable("ENGINE_DATA_PATH", dataFolder);
		}
		Console.SetOut(new StreamWriter("/tmp/login-test.log", true) { AutoFlush = true }); Console.SetError(Console.Out);
		SignIn.PlayGamesSession.SignOut();
		EngineLoop.RunFrames(2);
		SendPacket.Instance.SetStart();
		GameObject root = Child(new GameObject("UI Root"), "MenuRoot");
		foreach (string panel in new[] { "Panel_PatternBG", "Panel_TopUI", "Panel_BottomUI", "Panel_LeagueRanking", "Panel_StoryNote", "Panel_LeagueBoss", "Panel_Tutorial", "Panel_TutorialMenu" })
		{
			Child(root, panel).SetActive(false);
		}
		GameObject title = Child(root, "Panel_Title");
		title.SetActive(false);
		foreach (string part in new[] { "Panel_Background", "Panel_Pattern", "Panel_Subject", "Panel_Button" })
		{
			Child(title, part).AddComponent<UIPanel>();
		}
		foreach (string button in new[] { "Button_Start", "Button_Login", "Button_Guest" })
		{
			Child(title, button);
		}
		Title script = title.AddComponent<Title>();
		new GameObject("StateManager").AddComponent<StateManager>();
		new GameObject("TutorialMenuManager").AddComponent<TutorialMenuManager>();
		new GameObject("KochavaManager").AddComponent<KochavaManager>();
		new GameObject("SoundFXManager").AddComponent<AudioSource>().gameObject.AddComponent<SoundFXManager>();
		NamePrefab();
		DefaultPrefab();
		title.SetActive(true);
		EngineLoop.RunFrames(2);
		PopupManager.Instance.ClosePopupAll();
		EngineLoop.RunFrame();
		return script;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// The account-name popup's prefab (a blank placeholder) given what its script reads: a panel, the script, its Input.
	static void NamePrefab()
	{
		GameObject prefab = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupAccountName");
		if (prefab.GetComponent<UIPanel>() != null)
		{
			return;
		}
		prefab.AddComponent<UIPanel>();
		prefab.AddComponent<PopupAccountName>();
		Child(prefab, "Input").AddComponent<UIInput>();
	}

	// The message popup's prefab given its script, labels and buttons.
	static void DefaultPrefab()
	{
		GameObject prefab = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupDefault");
		if (prefab.GetComponent<UIPanel>() != null)
		{
			return;
		}
		prefab.AddComponent<UIPanel>();
		prefab.AddComponent<PopupEvent>();
		foreach (string part in new[] { "Subject", "Description", "Left", "Center", "Right" })
		{
			Child(prefab, "Label_" + part).AddComponent<UILabel>();
		}
		foreach (string part in new[] { "Left", "Center", "Right" })
		{
			Child(prefab, "Button_" + part);
		}
	}

	// The text of the last message popup opened.
	static string Message()
	{
		PopupEvent[] open = PopupManager.Instance.GetComponentsInChildren<PopupEvent>();
		return open.Length == 0 ? null : Util.FindChildObject(open[open.Length - 1].gameObject, "Label_Description").GetComponent<UILabel>().text;
	}

	// Types the name into the open name popup and presses its button.
	static void EnterName(string name)
	{
		PopupAccountName popup = PopupManager.Instance.GetComponentInChildren<PopupAccountName>();
		Util.FindChildObject(popup.gameObject, "Input").GetComponent<UIInput>().value = name;
		popup.OnClick_CenterButton();
	}

	static bool InLeague()
	{
		return StateManager.Instance.eCurState == StateManager.eState.BOSS_LEAGUE;
	}

	[Fact]
	public void NewAccountIsCreatedAndLogsInAgainFromItsSavedLogin()
	{
		Title title = Scene();
		title.OnClick_Guest();
		EnterName("Newcomer");
		Assert.True(GameFixture.RunUntil(InLeague, 10f));
		long serial = SendPacket.Instance.dic.account_serial_no;
		Assert.NotEqual(0, serial);
		string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "LoginData_Dev"));
		Assert.DoesNotContain("Newcomer", saved);

		// The game starts again on this device: TALMERIA_CI reads the saved login, Start logs in with it.
		title = Scene(Environment.GetEnvironmentVariable("ENGINE_DATA_PATH"));
		StateManager.Instance.SetState(StateManager.eState.TALMERIA_CI);
		Assert.Equal("Newcomer", SendPacket.Instance.dic.account_name);
		title.RefreshButton();
		Assert.True(Util.FindChildObject(title.gameObject, "Button_Start").activeSelf);
		title.OnClick_Start();
		Assert.True(GameFixture.RunUntil(InLeague, 10f));
		Assert.Equal(serial, Global.Instance.m_accountInfo.account_serial_no);
	}

	[Fact]
	public void EmptyAndTakenNamesGetTheirErrors()
	{
		Title title = Scene();
		title.OnClick_Guest();
		EnterName("Taken");
		Assert.True(GameFixture.RunUntil(InLeague, 10f));

		title = Scene();
		title.OnClick_Guest();
		EnterName("");
		Assert.False(SendPacket.Instance._Receives.ContainsKey("ResLogin"));
		EnterName(" ");
		Assert.True(GameFixture.RunUntil(() => Message() != null, 5f));
		Assert.Equal("Account_Empty_Name", Message());
		EnterName("Taken");
		Assert.True(GameFixture.RunUntil(() => Message() == "Account_Dulplicated_Name", 5f));
		Assert.NotEqual(StateManager.eState.BOSS_LEAGUE, StateManager.Instance.eCurState);
	}
}
