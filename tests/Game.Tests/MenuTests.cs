/*
 * Checks menu systems from a fresh boot each time: saved options, the end of the message tutorial,
 * BGM chosen by id, the back key and the first menu tutorial step. BootWithSound resets the
 * fixture, boots against the server's URL, adds the three sound managers and loads tbl_sound, plus
 * any tables asked for, from the server into DesignTable. Menu builds the hidden panels and the
 * managers; Template builds a popup template and puts it into a private PopupManager field, and
 * each test then adds the popup script and wires its references by hand. Option._instance is
 * cleared where a test needs a new Option that loads the saved values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Client.Enum;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// The boot scene behind the check (pointed at the server), the sound managers (each on its own AudioSource) and the sound table, asked of
	// the server and set through DesignTable as the table patch sets it (in the cache folder the table patch makes).
	static void BootWithSound(params string[] tables)
	{
		GameFixture.Reset();
		BootScene.Create(GameFixture.Server.Url);
		EngineLoop.RunFrame();
		SendPacket.Instance.SetStart();
		Sound<SoundBGMManager>();
		Sound<SoundFXManager>();
		Sound<SoundFXBGMManager>();
		List<design.tbl_modified_table> versions = null;
		// The callback receives the server's list of table names and ids; returning true marks the
		// reply as handled.
		SendPacket.Instance.ReqDesignVersion(obj => { versions = (List<design.tbl_modified_table>)obj; return true; });
		Assert.True(GameFixture.RunUntil(() => versions != null, 20f));
		// The cache folder is made before any table is set through DesignTable.
		System.IO.Directory.CreateDirectory(UtilFile.PathForDocumentsFile("CacheTable_" + SendPacket.Instance.CurrentServerType + "/"));
		// tbl_sound is always added last, so BootWithSound("tbl_text") loads tbl_text and then
		// tbl_sound.
		foreach (string table in tables.Append("tbl_sound"))
		{
			bool loaded = false;
			// A name missing from the version list makes Find return null, and reading its id
			// throws.
			SendPacket.Instance.ReqGetDesignTable((int)versions.Find(v => v.table_name == table).id, obj =>
			{
				DesignTable.Instance.SetTableData(obj, table, DesignTable.LoadingType.Server);
				// The assignment returns true, so the callback both records the load and reports
				// it as handled.
				return loaded = true;
			});
			Assert.True(GameFixture.RunUntil(() => loaded, 20f));
		}
	}

	static T Sound<T>() where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	// A popup template under the PopupManager field the prefab would fill, with the script and named children given.
	static GameObject Template(string field, params string[] children)
	{
		// The name is "P" plus the field from its fourth character: "m_popupOption" gives
		// "PopupOption", which is why the opened copy is "PopupOption(Clone)".
		GameObject template = new GameObject("P" + field.Substring(3));
		template.AddComponent<UIPanel>();
		foreach (string name in children)
		{
			new GameObject(name).transform.parent = template.transform;
		}
		// The field is private to PopupManager, so it is found by reflection and must exist under
		// this exact name.
		typeof(PopupManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PopupManager.Instance, template);
		return template;
	}

	// The menu scene's root with its panels (hidden), and its managers: StateManager finds the root when it starts.
	static GameObject Menu()
	{
		GameObject root = new GameObject("MenuRoot");
		root.transform.parent = new GameObject("UI Root").transform;
		foreach (string name in new[] { "Panel_Title", "Panel_TopUI", "Panel_Background", "Panel_PatternBG", "Panel_BottomUI", "Panel_StoryNote",
			"Panel_CardInventory", "Panel_DeckSettingScrollList", "Panel_LeagueFriends", "Panel_LeagueRanking", "Panel_LeagueBoss", "Panel_Message",
			"Panel_TutorialDeck", "Panel_TutorialDeckList", "Panel_TutorialBuff", "Panel_Tutorial", "Panel_TutorialMenu", "Panel_TutorialCard",
			"Panel_TutorialDeckSetting", "Panel_TutorialMessage" })
		{
			GameObject panel = new GameObject(name);
			panel.transform.parent = root.transform;
			panel.SetActive(false);
		}
		new GameObject("StateManager").AddComponent<StateManager>();
		new GameObject("TutorialMenuManager").AddComponent<TutorialMenuManager>();
		new GameObject("KochavaManager").AddComponent<KochavaManager>();
		// One frame runs so the new managers start before the test goes on.
		EngineLoop.RunFrame();
		return root;
	}

	static GameObject Child(GameObject parent, string name)
	{
		return Util.FindChildObject(parent, name);
	}

	[Fact]
	public void OptionsAreSavedAndLoadedBack()
	{
		BootWithSound();
		Option.Instance.Load();
		Option.Instance.m_isPlayedTutorialTCG = true;
		Menu();
		GameObject template = Template("m_popupOption", "SoundOff", "Id", "Facebook", "FacebookUndo", "FacebookUndoApple");
		PopupOption script = template.AddComponent<PopupOption>();
		script.m_soundOffObj = Child(template, "SoundOff");
		script.m_txt_id = Child(template, "Id").AddComponent<UILabel>();
		script.m_botton_facebook = Child(template, "Facebook");
		script.m_botton_facebook_undo = Child(template, "FacebookUndo");
		script.m_botton_facebook_undo_apple = Child(template, "FacebookUndoApple");

		PopupManager.Instance.OpenOption();
		EngineLoop.RunFrame();
		PopupOption option = Child(PopupManager.Instance.gameObject, "PopupOption(Clone)").GetComponent<PopupOption>();
		// The sound-off marker starts hidden, so sound is on before the clicks.
		Assert.False(option.m_soundOffObj.activeSelf);
		// Turning sound off sets the listener volume to 0, and Lang_1 picks the language.
		option.OnClick_Sound();
		option.OnClick_Language(new GameObject("Lang_1"));
		Assert.Equal(0f, AudioListener.volume);
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrame();
		// After the back key closes the option popup, the service text for Popup_00005 is read in
		// the language just chosen.
		Assert.Equal("확인", TableServiceText.Instance.GetData("Popup_00005").Text);
		Assert.False(PopupManager.Instance.IsOpenedPopup());

		// Clearing _instance makes Option.Instance build a new Option; Load must then turn sound
		// off again and set the volume back from 1 to 0.
		Option._instance = null;
		AudioListener.volume = 1f;
		Option.Instance.Load();
		Assert.True(Option.Instance.m_isSoundOff);
		Assert.Equal(0f, AudioListener.volume);
		// The chosen language is kept on load.
		Assert.Equal(eLANGUAGE.KR, Option.Instance.m_currentLanguage);
	}

	[Fact]
	public void TheMessageTutorialClosesAfterItsLastStepEvenWhenTapped()
	{
		BootWithSound();
		Option.Instance.Load();
		GameObject panel = Child(Menu(), "Panel_TutorialMessage");
		panel.SetActive(true);
		TutorialMessage message = panel.AddComponent<TutorialMessage>();
		EngineLoop.RunFrame();
		// The tutorial is put on its last step with the touch sprite on before the next step is
		// asked for.
		message.m_state = TutorialMessage.eTutorialMessageState.END_TUTORIAL;
		message.useTouchSprite = true;

		message.NextMessageState();
		Assert.Equal(TutorialMessage.eTutorialMessageState.END_TUTORIAL, message.m_state);
		Assert.True(GameFixture.RunUntil(() => Option.Instance.m_isPlayedTutorialMessage, 20f));
	}

	[Fact]
	public void TheBgmChosenByIdPlaysAndAnotherReplacesIt()
	{
		BootWithSound();
		Option.Instance.m_isPlayedTutorialTCG = true;
		Menu();
		// Entering TITLE starts the BGM looping at volume 1.
		StateManager.Instance.SetState(StateManager.eState.TITLE);
		AudioSource bgm = SoundBGMManager.Instance.GetComponent<AudioSource>();
		Assert.True(bgm.isPlaying && bgm.loop);
		Assert.Equal(1f, bgm.volume);

		bgm.time = 3f;
		// Playing the same id again leaves the position at 3 seconds.
		SoundBGMManager.Instance.PlayFromID(101);
		Assert.Equal(3f, bgm.time);
		// A different id restarts from 0 at the given volume, while the unknown id 9999 changes
		// nothing.
		SoundBGMManager.Instance.PlayFromID(102, 0.5f);
		Assert.True(bgm.isPlaying);
		Assert.Equal(0f, bgm.time);
		Assert.Equal(0.5f, bgm.volume);
		SoundBGMManager.Instance.PlayFromID(9999);
		Assert.Equal(0.5f, bgm.volume);
	}

	[Fact]
	public void TheBackKeyClosesTheTopPopupBeforeAnythingElse()
	{
		BootWithSound("tbl_text");
		Option.Instance.m_isPlayedTutorialTCG = true;
		GameObject root = Menu();
		GameObject message = Child(root, "Panel_Message");
		message.SetActive(true);
		GameFixture.PopupDefault();
		bool okRan = false;
		// Popups are named by their open order, so these two become 0_PopupDefault and
		// 1_PopupDefault.
		PopupManager.Instance.OpenPopupDefault("first", "one button");
		PopupManager.Instance.OpenPopupDefault("second", "two buttons: the back key runs its first handler", () => { okRan = true; PopupManager.Instance.ClosePopup(); }, () => { });

		// The first back key runs the top popup's first handler, which closes only that popup; the
		// message panel stays open.
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrame();
		Assert.True(okRan);
		Assert.Null(Child(PopupManager.Instance.gameObject, "1_PopupDefault"));
		Assert.NotNull(Child(PopupManager.Instance.gameObject, "0_PopupDefault"));
		Assert.True(message.activeSelf);

		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrame();
		Assert.False(PopupManager.Instance.IsOpenedPopup());
		Assert.True(message.activeSelf);

		// With no popup left, the third back key closes the message panel.
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrame();
		Assert.False(message.activeSelf);

		// With nothing left open, at TITLE it asks whether to quit.
		StateManager.Instance.SetState(StateManager.eState.TITLE);
		EngineLoop.PressKey(KeyCode.Escape);
		EngineLoop.RunFrame();
		GameObject quit = Child(PopupManager.Instance.gameObject, "0_PopupDefault");
		Assert.Equal("Quit|Quit the game?", Child(quit, "Label_Subject").GetComponent<UILabel>().text + "|" + Child(quit, "Label_Description").GetComponent<UILabel>().text);
	}

	[Fact]
	public void AMenuTutorialStateAdvancesAndIsSaved()
	{
		BootWithSound("tbl_text", "tbl_card");
		GameFixture.Art();
		Option.Instance.Load();
		GameObject root = Menu();
		GameObject menu = Child(root, "Panel_TutorialMenu");
		TutorialMenu steps = menu.AddComponent<TutorialMenu>();
		// Two step objects are added, and the second is hidden so the test can see the state
		// change turn it on.
		new GameObject("TutorialMenu_01").transform.parent = menu.transform;
		new GameObject("TutorialMenu_02").transform.parent = menu.transform;
		Child(menu, "TutorialMenu_02").SetActive(false);
		GameObject template = Template("m_popupTalk", "Char", "Talk", "Next");
		PopupTalk talk = template.AddComponent<PopupTalk>();
		talk.charRoot = Child(template, "Char").transform;
		talk.talkLabel = Child(template, "Talk").AddComponent<UILabel>();
		talk.typewriter = Child(template, "Talk").AddComponent<TypewriterEffect>();
		talk.nextIcon = Child(template, "Next").AddComponent<UISprite>();
		talk.tweenScale = template.AddComponent<TweenScale>();
		// The template itself sits in the scene here: its script is kept off, so it runs only when called.
		talk.enabled = false;
		// The tracker's event list is cleared so Single sees only the event this test sends.
		Kochava.Tracker.Events.Clear();

		StateManager.Instance.SetState(StateManager.eState.BOSS_LEAGUE);
		Assert.Equal(TutorialMenuManager.eTutorialMenuManagerState.MENU, TutorialMenuManager.Instance.m_state);
		Assert.True(menu.activeSelf);
		Assert.Equal("Tutorial_Start", Kochava.Tracker.Events.Single().Name);
		Assert.True(GameFixture.RunUntil(() => TutorialMenuManager.Instance.GetTutorialTouch(), 20));
		// The next state moves to MARSH_01, shows the second step and opens the talk popup.
		TutorialMenuManager.Instance.TutorialNextState();
		Assert.Equal(TutorialMenu.eTutorialMenuState.MARSH_01, steps._state);
		Assert.True(Child(menu, "TutorialMenu_02").activeSelf);
		Assert.NotNull(Child(PopupManager.Instance.gameObject, "PopupTalk(Clone)"));

		// The talk's end hands on to the next step: the tutorial match.
		TutorialMenuManager.Instance.TutorialNextState();
		Assert.True(GameFixture.RunUntil(() => StateManager.Instance.eCurState == StateManager.eState.PLAY_TCGGAME, 20));
		Assert.Equal("TCGGame", Application.loadedLevelName);
		Assert.Equal(TutorialMenuManager.eTutorialMenuManagerState.GAME, TutorialMenuManager.Instance.m_state);
		Assert.Equal(eMatchType.Tutorial, Global.Instance.CurrentMatchType);
		Assert.False(PopupManager.Instance.IsOpenedPopup());

		// A new Option loaded from the saved values has the tracker's tutorial flag set, but not
		// the game tutorial's.
		Option._instance = null;
		Option.Instance.Load();
		Assert.True(Option.Instance.m_isPlayedTutorialKochava);
		Assert.False(Option.Instance.m_isPlayedTutorialGame);
	}
}
