using System;
using System.Linq;
using System.Reflection;
using Common;
using StandInServer;
using UnityEngine;
using Xunit;
using static GameFixture;

public class StoryTests : IDisposable
{
	// The menu scene's panels that the story states show and hide, made again each time the scene loads.
	static void MenuScene(string n)
	{
		if (n != "AdventureMenu") return;
		GameObject root = Child(Child(null, "UI Root"), "MenuRoot");
		foreach (string panel in new[] { "Panel_PatchTable", "Panel_TalmeriaCI", "Panel_PatternBG", "Panel_TopUI", "Panel_BottomUI", "Panel_LeagueRanking", "Panel_StoryNote", "Panel_LeagueBoss" })
			Child(root, panel);
	}

	readonly Action<string> menuScene = MenuScene;

	public StoryTests() { EngineLoop.LevelLoaded += menuScene; }

	public void Dispose()
	{
		EngineLoop.LevelLoaded -= menuScene;
		LeagueBoss.m_isFromTitle = true;
	}

	// Behind the signature check: the web client started, the art bundles loaded by the asset patch (its menu scene load
	// makes the panels), the design tables loaded by the patch state, a new account, and its maps, stages, cards and
	// decks read by the chain that returns to the story map.
	static Player LogIn()
	{
		GameFixture.Boot();
		SendPacket.Instance.SetStart();
		GameFixture.Art();
		PatchTable patch = Child(null, "PatchTable", typeof(PatchTable)).GetComponent<PatchTable>();
		Assert.True(GameFixture.RunUntil(() => patch.m_patchCount > 0 && patch.m_step == patch.m_patchCount, 20));
		NewCardCheck.Instance.Load(); // as the state after the patch (TALMERIA_CI) loads it
		Child(null, "StateManager", typeof(StateManager));
		string name = "s" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Call(cb => SendPacket.Instance.ReqCreateAccount(EAccountLoginType.Guest, "", EAccountLoginOSType.Google, name, "", cb));
		Global.Instance.RefreshAccountInfo((AccountInfo)Call(cb => SendPacket.Instance.ReqAccount(cb)));
		Child(null, "KochavaManager", typeof(KochavaManager));
		foreach (Type t in new[] { typeof(SoundBGMManager), typeof(SoundFXBGMManager), typeof(SoundFXManager) })
			Child(null, t.Name, typeof(AudioSource), t);
		Option.Instance.m_isPlayedTutorialTCG = true;
		ToMap();
		Popup("PopupStageInfo", typeof(PopupStageInfo));
		GameFixture.PopupDefault();
		Map();
		return GameFixture.Server.State.FindByName(name);
	}

	// Back to the map by the game's chain (maps, stages, cards, decks, vigilante corps); the menu's tween ends the fade.
	static void ToMap()
	{
		Popup("PopupFadeIn");
		StateManager.Instance.ReturnLevel_StoryMode();
		Assert.True(GameFixture.RunUntil(() => StateManager.Instance.eCurState == StateManager.eState.BOSS_LEAGUE, 5));
		PopupManager.Instance.ClosePopupLoading();
	}

	// A scene object with its script, the script's widget and object fields filled with children, woken once filled.
	static T Screen<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = Child(parent, name);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		Parts(c);
		go.SetActive(true);
		return c;
	}

	static void Parts(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
		{
			if (f.FieldType == typeof(GameObject))
				f.SetValue(c, Child(c.gameObject, f.Name));
			else if (f.FieldType == typeof(GameObject[]))
				f.SetValue(c, new[] { Child(c.gameObject, f.Name), Child(c.gameObject, f.Name), Child(c.gameObject, f.Name) });
			else if (typeof(UIWidget).IsAssignableFrom(f.FieldType))
				f.SetValue(c, Child(c.gameObject, f.Name, f.FieldType).GetComponent(f.FieldType));
		}
	}

	// A popup's prefab (missing art: a blank placeholder) given its panel and script with their parts.
	static void Popup(string path, Type script = null)
	{
		GameObject popup = (GameObject)Resources.Load("UI/Prefabs/Popup/" + path);
		if (popup.GetComponent<UIPanel>() == null)
		{
			popup.AddComponent<UIPanel>();
			if (script != null) Parts(popup.AddComponent(script));
		}
	}

	static T Top<T>() where T : Component
	{
		return PopupManager.Instance.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).LastOrDefault(c => c != null);
	}

	// The map's stage icon as BossMapManager.LoadMap leaves it (in the grid named after the map's background_image), clicked.
	static void ClickStage(int map, int stage, string state)
	{
		GameObject icon = Child(Child(null, DesignTable.Instance.Tables.Map.List[map - 1].background_image), "Stage_" + stage);
		foreach (string s in new[] { "Lock", "Open", "Clear", "Vigilante" })
			Child(icon, s).SetActive(s == state);
		icon.transform.parent.gameObject.AddComponent<BossMap>().OnClick_StageIcon(icon);
		EngineLoop.RunFrame();
	}

	static BossMapManager Map()
	{
		GameObject go = Child(Child(null, "UI Root"), "BossMap");
		go.SetActive(false);
		foreach (string n in new[] { "LeftArrow", "RightArrow" })
			Child(go, n, typeof(UIDragObject));
		Child(Child(go, "MapSubject"), "Label_MapSubject", typeof(UILabel));
		go.AddComponent<UIDragObject>();
		go.AddComponent<UIPanel>();
		BossMapManager map = go.AddComponent<BossMapManager>();
		go.SetActive(true);
		return map;
	}

	// The dialog scene's objects as the scene holds them: the talk bubble's tween sets the line's text, the typewriter's
	// end shows the next icon, the memo's tween sets a line without a speaker.
	static StoryDialogManager DialogScene()
	{
		GameObject root = Child(null, "StoryDialog");
		root.SetActive(false);
		StoryDialogManager m = root.AddComponent<StoryDialogManager>();
		Parts(m);
		m.m_Background = Child(root, "Background", typeof(DialogBackbround)).GetComponent<DialogBackbround>();
		DialogUpLabel up = m.m_LabelUp = Child(root, "LabelUp", typeof(DialogUpLabel)).GetComponent<DialogUpLabel>();
		Parts(up);
		up.m_Effect = up.m_Label_Up.gameObject.AddComponent<TypewriterEffect>();
		up.m_Effect.charsPerSecond = 200;
		up.m_Effect.onFinished.Add(new EventDelegate(up.m_NextUI.gameObject.AddComponent<DialogNextIcon>().OnEvent_Enable));
		Parts(m.m_LabelCenter = Child(root, "LabelCenter", typeof(DialogCenterLabel)).GetComponent<DialogCenterLabel>());
		DialogCharacter ch = Child(root, "Character", typeof(DialogCharacter)).GetComponent<DialogCharacter>();
		(ch.m_ShowCharacter = Child(root, "Show", typeof(DialogShowCharacter)).GetComponent<DialogShowCharacter>()).m_Dialog_Character = ch;
		ch.m_HideCharacter = Child(root, "Hide", typeof(DialogHideCharacter)).GetComponent<DialogHideCharacter>();
		ch.m_objTalk = Child(root, "Talk", typeof(TweenScale));
		ch.m_objTalk.GetComponent<TweenScale>().duration = 0.2f;
		ch.m_objTalk.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(up.OnEvent_SetText));
		ch.m_objTalk.AddComponent<EnablePlayTween>();
		ch.m_objTalk.SetActive(false);
		ch.m_UpLabel = up;
		ch.m_memoDialog = Child(root, "Memo", typeof(TweenScale));
		ch.m_memoDialog.GetComponent<TweenScale>().onFinished.Add(new EventDelegate(m.m_LabelCenter.OnEvent_SetText));
		ch.m_memoDialog.AddComponent<EnablePlayTween>();
		ch.m_memoDialog.SetActive(false);
		root.SetActive(true);
		return m;
	}

	// Opens the stage's popup from its map icon and starts it; true once the next scene's state is set.
	static bool Enter(int stage, StateManager.eState next, string icon = "Open")
	{
		PopupManager.Instance.ClosePopupAll();
		ClickStage(1, stage, icon);
		Top<PopupStageInfo>().OnClick_Start();
		return GameFixture.RunUntil(() => StateManager.Instance.eCurState == next, 5);
	}

	[Fact]
	public void EnteringAStageTakesItsApAndIsRefusedWithoutIt()
	{
		Player p = LogIn();
		p.account.m_AP = 1;
		Global.Instance.RefreshAccountInfo((AccountInfo)Call(cb => SendPacket.Instance.ReqAccount(cb)));

		ClickStage(1, 1, "Open");
		PopupStageInfo info = Top<PopupStageInfo>();
		Assert.Equal("-2", info.m_costLabel.text);
		info.OnClick_Start();
		EngineLoop.RunFrames(5);
		Assert.Null(Top<PopupStageInfo>());
		Assert.NotNull(Top<PopupEvent>());
		Assert.Equal(1u, p.account.m_AP);
		Assert.Equal(0u, p.stage);

		p.account.m_AP = 30;
		Global.Instance.RefreshAccountInfo((AccountInfo)Call(cb => SendPacket.Instance.ReqAccount(cb)));
		Assert.True(Enter(1, StateManager.eState.PLAY_STORY_START));
		Assert.Equal("StoryDialog", Application.loadedLevelName);
		Assert.Equal(28u, p.account.m_AP);
		Assert.Equal(28, Global.Instance.AccountInfo.ap);
		Assert.Equal(101u, Global.Instance.m_resEnterStage.m_stageInfo.stage_id);
	}

	[Fact]
	public void DialogWalksItsLinesInOrderThenGoesToTheBattleOrBackToTheMap()
	{
		LogIn();
		Assert.True(Enter(1, StateManager.eState.PLAY_STORY_START));
		StoryDialogManager dialog = DialogScene();
		DialogUpLabel up = dialog.m_LabelUp;
		foreach (string line in new[] { "c_knight:Bandits block the road ahead.", "n_bandit_chief:Stand aside, or fight!" })
		{
			Assert.True(GameFixture.RunUntil(() => up.m_NextUI.enabled && up.m_Label_Up.text == up.m_Label, 5));
			Assert.Equal(line, DialogCharacter.Instance.m_curCharName + ":" + up.m_Label_Up.text);
			up.NextStep();
		}
		Assert.True(GameFixture.RunUntil(() => StateManager.Instance.eCurState == StateManager.eState.PLAY_TCGGAME, 5));
		Assert.Equal("TCGGame", Application.loadedLevelName);

		// After the battle the stage's end dialog, as TCGGameResult.OnClickNext opens it: the speaker leaves for a line
		// without one; skipped, it goes back to the map.
		Global.Instance.m_resEnterStage.m_stageInfo.stage_id = 103;
		Global.Instance.m_dialogType = Client.Enum.eDialogType.End;
		StateManager.Instance.LoadLevel("StoryDialog", StateManager.eState.PLAY_STORY_END);
		Assert.True(GameFixture.RunUntil(() => StateManager.Instance.eCurState == StateManager.eState.PLAY_STORY_END, 5));
		dialog = DialogScene();
		up = dialog.m_LabelUp;
		Assert.True(GameFixture.RunUntil(() => up.m_NextUI.enabled && up.m_Label_Up.text == "The road is clear again.", 5));
		up.NextStep();
		Assert.True(GameFixture.RunUntil(() => dialog.m_LabelCenter.m_textLabel.text == "The bandits flee into the forest." && DialogCharacter.Instance.m_curChar == null, 5));
		Child(null, "Skip", typeof(DialogStorySkip)).GetComponent<DialogStorySkip>().OnClick_Skip();
		Assert.True(GameFixture.RunUntil(() => StateManager.Instance.eCurState == StateManager.eState.BOSS_LEAGUE, 5));
	}

	// The battle's end as TCGManager reports a win, then its result screen's Next back to the map.
	static ResData.ResCompleteStage Win()
	{
		var res = (ResData.ResCompleteStage)Call(cb => SendPacket.Instance.ReqCompleteStage(Global.Instance.m_resEnterStage.m_stageInfo.stage_id, true, cb));
		ToMap();
		Map();
		return res;
	}

	// The map screen's menu script, back from a stage.
	static void Boss()
	{
		Popup("PopupActClear", typeof(PopupActClear));
		LeagueBoss.m_isFromTitle = false;
		GameObject.Find("Panel_LeagueBoss").AddComponent<LeagueBoss>();
	}

	[Fact]
	public void CompletingAStageOpensTheNextAndBringsItsRewards()
	{
		Player p = LogIn();
		Assert.False(Global.Instance.IsCanEnterLeagueMode());
		Assert.True(Enter(1, StateManager.eState.PLAY_STORY_START));
		ResData.ResCompleteStage res = Win();

		Assert.Equal(new[] { "CP 2", "Card 1007" }, res.lstGetItem.Select(r => (EObjectType)r.reward_type + " " + (r.reward_type == 0 ? r.reward_value : r.reward_num)));
		Assert.Equal(22, Global.Instance.AccountInfo.cp);
		Assert.True(CardInventoryManager.Instance.IsHaveCard(1007));
		Assert.True(BossMapManager.Instance.IsOnlyClear(101));
		Assert.False(BossMapManager.Instance.IsOnlyClear(102));

		Assert.True(Enter(2, StateManager.eState.PLAY_TCGGAME));
		Assert.Equal(26u, p.account.m_AP);
		Win();
		Assert.True(BossMapManager.Instance.IsOnlyClear(102));
		Assert.True(Global.Instance.IsCanEnterLeagueMode());

		// The map's last stage: the map counts one clear (the act-clear popup on the map), its reward goes to the gift
		// box, and its vigilante corps stage opens against another account.
		Boss();
		Assert.True(GameFixture.RunUntil(() => Global.Instance.m_season_result_data.mapList != null, 2));
		GameFixture.Server.State.Create(0, "", 0, "r" + p.Name, "");
		Assert.True(Enter(3, StateManager.eState.PLAY_TCGGAME));
		Win();
		Assert.Equal(1u, Global.Instance.userMapInfo.mapList.Single().clear_count);
		Assert.Equal(10u, p.gifts.Single(g => g.object_type == (byte)EObjectType.CP).count);
		Assert.Equal(103u, Global.Instance.vigilanteList.Single().stage_id);
		Boss();
		Assert.True(GameFixture.RunUntil(() => Top<PopupActClear>() != null, 2));
		Assert.Equal("1", Top<PopupActClear>().Label_ClearActNo.text);
		MapClearAchievment clears = Screen<MapClearAchievment>(null, "MapClearAchievment");
		UILabel page = Child(null, "MapPage", typeof(UILabel), typeof(MapPage)).GetComponent<UILabel>();
		EngineLoop.RunFrame();
		Assert.Equal("1 1/1", clears.LabelCount.text + " " + page.text);
		uint ap = p.account.m_AP;
		Assert.True(Enter(3, StateManager.eState.PLAY_TCGGAME, "Vigilante"));
		Assert.Equal(Client.Enum.eMatchType.Vigilante_Corps, Global.Instance.CurrentMatchType);
		Assert.Equal(Global.Instance.vigilanteList.Single().target_account_serial_no, p.enemy);
		Assert.Equal(ap - 2, p.account.m_AP);
	}

	[Fact]
	public void StoryNoteListsTheClearedStagesWithTheirDialogs()
	{
		LogIn();
		Assert.True(Enter(1, StateManager.eState.PLAY_STORY_START));
		Win();
		// The note's list and its row (prefab art: the row's parts made here).
		GameObject row = Child(null, "StoryNoteItem");
		row.SetActive(false);
		Parts(row.AddComponent<StoryNoteItem>());
		StoryNote note = Screen<StoryNote>(null, "Panel_StoryNote");
		note.mDragPanel = Child(note.gameObject, "List", typeof(UIPanel), typeof(UIDraggablePanel2)).GetComponent<UIDraggablePanel2>();
		note.mDragPanel.itemPrefab = row;
		Assert.True(GameFixture.RunUntil(() => note.mDragPanel.transform.childCount == 3, 2));
		Assert.Equal(new[] { "Forest Road\nAmbush|Day 1", "< Sir Aldric of the Royal Guard:Bandits block the road ahead.", "> Bandit Chief:Stand aside, or fight!" },
			note.mDragPanel.GetComponentsInChildren<StoryNoteItem>().Select(r => r.mClearInfo.activeSelf ? r.lbClearName.text + "|" + r.lbClearDate.text
				: r.mCharInfo_Left.activeSelf ? "< " + r.lbCharName_Left.text + ":" + r.lbDialog_Left.text : "> " + r.lbCharName_Right.text + ":" + r.lbDialog_Right.text));
		Assert.False(note.mBtnNext.activeSelf);
	}
}
