/*
 * Drives the league screens (ranking, friends, random match and the Facebook tabs) end to end
 * against the fixture's server. Each test calls Start, which boots the client, builds the menu
 * scene's objects by hand and creates two guest accounts; ActAs then switches the client between
 * them. Screen<T> builds a screen object and fills each empty public GameObject or Component field
 * with a child of its own, and Row<T> and List build the row templates and loading panels the
 * lists need. The static menuRoot is set by Menu and searched by Find, so Menu must run before any
 * Find, and again after the AdventureMenu level reloads. Friends, Ranking, FriendRow and
 * RankingRow read the client's global lists and drawn rows, so assertions can compare server
 * results with what the screens show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using UnityEngine;
using Xunit;
using static GameFixture;

public class LeagueTests
{
	/// <summary>
	/// Name is the account's nickname, Token is the value SendPacket.GameVersion holds right after
	/// the account is created, and Serial is its account serial number; ActAs puts Token back to
	/// act as this account.
	/// </summary>
	class Account { public string Name, Token; public long Serial; }

	/// <summary>
	/// Set by Menu and replaced each time it runs, so Find only searches the latest menu scene.
	/// </summary>
	static GameObject menuRoot;

	// Behind the signature check: the web client started, the menu scene's objects the league screens use, the design
	// tables loaded by the patch state, and two accounts created one after the other.
	static Account[] Start()
	{
		GameFixture.Boot();
		SendPacket.Instance.SetStart();
		Menu();
		// PatchTable goes under menuRoot, which is why Menu runs before this line.
		Go("Panel_PatchTable", menuRoot.transform).AddComponent<PatchTable>();
		Go("KochavaManager", null).AddComponent<KochavaManager>();
		// Each sound manager gets an object named after its type, with an AudioSource added before
		// the manager script.
		foreach (Type sound in new[] { typeof(SoundFXManager), typeof(SoundBGMManager), typeof(SoundFXBGMManager) })
		{
			GameObject go = Go(sound.Name, null);
			go.AddComponent<AudioSource>();
			go.AddComponent(sound);
		}
		// Waits up to 20 seconds for the table version file of the current server type in the
		// documents folder; only after it appears is the StateManager created.
		Assert.True(GameFixture.RunUntil(() => System.IO.File.Exists(UtilFile.PathForDocumentsFile("TableVersion_" + SendPacket.Instance.CurrentServerType)), 20f));
		Go("StateManager", null).AddComponent<StateManager>();
		NewCardCheck.Instance.Load(); // as the state after the patch (TALMERIA_CI) loads it
		// The accounts are made one after the other; after the second Create the client still
		// holds the second account's token and serial, so each test calls ActAs before acting.
		return new[] { Create(), Create() };
	}

	// The menu scene's objects that the league screens use (the scene file is not in the repository).
	static void Menu()
	{
		// The chain is UI Root, then MenuRoot, then the panels, so Find reaches every panel from
		// menuRoot.
		menuRoot = Go("MenuRoot", Go("UI Root", null).transform);
		// These panels stay empty: they only need to exist by name.
		foreach (string name in new[] { "Panel_PatternBG", "Panel_TopUI", "Panel_StoryNote" })
			Go(name, menuRoot.transform);
		Screen<MenuBottomUI>("Panel_BottomUI", menuRoot.transform);
		// The ranking screen and its list start inactive; of its two panels, the match info starts
		// inactive and the my-ranking info active.
		LeagueRanking ranking = Screen<LeagueRanking>("Panel_LeagueRanking", menuRoot.transform, false);
		LeagueRankingList list = Screen<LeagueRankingList>("LeagueRankingList", ranking.transform, false);
		// Passing the list's loading panel to Row makes any loading-panel field on the row's
		// script point at the same panel the list uses.
		list.listItem = Row<LeagueRankingListItem>(list.panelAnimation);
		// The list panel's mRect is set to (0, 0, 300, 10000), its third value matching the 300
		// cell width set in List.
		list.panelAnimation.GetComponent<UIPanel>().mRect = new Vector4(0f, 0f, 300f, 10000f);
		list.listItem.GetComponent<LeagueRankingListItem>().panelLeague = menuRoot;
		ranking.PanelMatchInfo = Screen<LeagueMatchInfo>("PanelMatchInfo", ranking.transform, false).gameObject;
		ranking.PanelMyRankingInfo = Screen<LeagueMyRankingInfo>("PanelMyRankingInfo", ranking.transform).gameObject;
		// FriendsScreen builds the whole friends panel; its goLeagueRanking link is pointed at the
		// ranking object built above.
		FriendsScreen().goLeagueRanking = ranking.gameObject;
	}

	static Account Create()
	{
		// The name is "p" plus the first 8 hex digits of a new GUID, for example "p3f2a9c1b", so
		// names differ between accounts and between runs.
		Account a = new Account { Name = "p" + Guid.NewGuid().ToString("N").Substring(0, 8) };
		Call(cb => SendPacket.Instance.ReqCreateAccount(EAccountLoginType.Guest, "", EAccountLoginOSType.Google, a.Name, "", cb));
		// The token and serial are read right after the create request, while the client still
		// holds this account's values.
		a.Token = SendPacket.Instance.GameVersion;
		a.Serial = SendPacket.Instance.AccountSerialNo;
		return a;
	}

	// Acts as the account: its token on each request and its own account record.
	static void ActAs(Account a)
	{
		SendPacket.Instance.GameVersion = a.Token;
		Call(cb => SendPacket.Instance.ReqAccount(cb));
		// The map and stage lists are reloaded too, so the client's global data belong to this
		// account before a screen reads them.
		Call(cb => SendPacket.Instance.ReqMapList(cb));
		Call(cb => SendPacket.Instance.ReqStageList(cb));
	}

	// Clears the stages up to the one that opens the league.
	static void OpenLeague()
	{
		// Stages 101 and 102 are each entered and then completed with true; the stage list is
		// fetched again afterwards so the league check reads the new progress.
		for (uint stage = 101; stage <= 102; stage++)
		{
			Call(cb => SendPacket.Instance.ReqEnterStage(stage, cb));
			Call(cb => SendPacket.Instance.ReqCompleteStage(stage, true, cb));
		}
		Call(cb => SendPacket.Instance.ReqStageList(cb));
		Assert.True(Global.Instance.IsCanEnterLeagueMode());
	}

	static GameObject Go(string name, Transform parent)
	{
		// A null parent leaves the object at the scene root.
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	// A screen object with its script; each empty inspector reference gets an object of its own (under a holder).
	static T Screen<T>(string name, Transform parent, bool active = true, UIDraggableLoadingPanel panel = null) where T : Component
	{
		GameObject go = Go(name, parent);
		// The object stays inactive while its script is added and its fields are filled, so Unity
		// does not wake the script with empty references; the last step turns it on only when
		// active is true.
		go.SetActive(false);
		T c = go.AddComponent<T>();
		// Only public fields typed GameObject or some Component type are filled; a UILabel field
		// named nameLabel, for example, gets nameLabelBox/nameLabel with a UILabel on it.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
		{
			// A field that already holds a live Unity object is left alone; the bool test of
			// UnityEngine.Object also treats a destroyed object as empty.
			if (f.GetValue(c) is UnityEngine.Object o && o)
				continue;
			GameObject child = Go(f.Name, Go(f.Name + "Box", go.transform).transform);
			object value = child;
			// Loading-panel fields take the panel passed in, so rows share their list's panel, or
			// else a new one that List builds on the child.
			if (f.FieldType == typeof(UIDraggableLoadingPanel))
				value = panel ?? List(child);
			else if (f.FieldType != typeof(GameObject))
				value = child.AddComponent(f.FieldType);
			// Texture fields and plain GameObject fields also get a LoadTextureFromURL on their
			// child.
			if (f.FieldType == typeof(UITexture) || f.FieldType == typeof(GameObject))
				child.AddComponent<LoadTextureFromURL>();
			// The value is set by reflection, so the field type must match: a GameObject for
			// GameObject fields, the added component otherwise.
			f.SetValue(c, value);
		}
		go.SetActive(active);
		return c;
	}

	static UIDraggableLoadingPanel List(GameObject go)
	{
		// The UIPanel goes on before the loading panel, with one column of 300 by 100 cells and an
		// inactive template that carries a UIWidget.
		go.AddComponent<UIPanel>();
		UIDraggableLoadingPanel p = go.AddComponent<UIDraggableLoadingPanel>();
		p.cellWidth = 300f;
		p.cellHeight = 100f;
		p.itemStepInLine = 1;
		p.templatePrefab = Go("Template", null);
		p.templatePrefab.SetActive(false);
		p.templatePrefab.AddComponent<UIWidget>();
		return p;
	}

	// A list row template (a prefab in the game), kept inactive.
	static GameObject Row<T>(UIDraggableLoadingPanel panel) where T : Component
	{
		// Built with no parent and inactive; Screen hands the given panel to each loading-panel
		// field of the row's script.
		GameObject row = Screen<T>("Row", null, false, panel).gameObject;
		row.AddComponent<UIWidget>();
		return row;
	}

	static LeagueFriends FriendsScreen()
	{
		LeagueFriends friends = Screen<LeagueFriends>("Panel_LeagueFriends", menuRoot.transform, false);
		// One empty object per tab name is put under the goACTIVE object that Screen made.
		foreach (string tab in new[] { "ManageFriends", "FacebookFriends", "FacebookInvite", "PlayerSearch" })
			Go(tab, friends.goACTIVE.transform);
		// Each tab's screen goes under the object Screen made for the matching tab field of
		// LeagueFriends.
		LeagueManageFriends manage = Screen<LeagueManageFriends>("LeagueManageFriends", friends.goTabManageFriends.transform);
		manage.m_ListItemObject = Row<LeagueManageFriendsListItem>(manage.m_LoadingPanel);
		// Search finds this input by the name "Nickname".
		Go("Nickname", friends.goTabPlayerSearch.transform).AddComponent<UIInput>();
		LeaguePlayerSearch search = Screen<LeaguePlayerSearch>("LeaguePlayerSearch", friends.goTabPlayerSearch.transform);
		search.listItem = Row<LeaguePlayerSearchListItem>(search.panelAnimation);
		LeagueFacebookFriends fb = Screen<LeagueFacebookFriends>("LeagueFacebookFriends", friends.goTabFacebookFriends.transform);
		fb.itemPrefab = Row<LeagueFacebookFriendsListItem>(fb.uiLoadScroll);
		// The Facebook friend row template gets a child named "Default".
		Go("Default", fb.itemPrefab.transform);
		LeagueFacebookInvite invite = Screen<LeagueFacebookInvite>("LeagueFacebookInvite", friends.goTabFacebookInvite.transform);
		invite.itemPrefab = Row<LeagueFacebookInviteListItem>(invite.uiLoadScroll);
		return friends;
	}

	// The popup prefab (art, not in the repository) with the parts PopupManager fills in.
	static void PopupTemplate(string field, params Type[] scripts)
	{
		// The popup is named after the PopupManager field it fills and is kept inactive as a
		// template.
		GameObject popup = Go(field, null);
		popup.SetActive(false);
		popup.AddComponent<UIPanel>();
		foreach (Type t in scripts)
			popup.AddComponent(t);
		// Builds Button_Left, Button_Center and Button_Right, each with its own Label_ child
		// holding a UILabel.
		foreach (string side in new[] { "Left", "Center", "Right" })
			Go("Label_" + side, Go("Button_" + side, popup.transform).transform).AddComponent<UILabel>();
		Go("Label_Subject", popup.transform).AddComponent<UILabel>();
		Go("Label_Description", popup.transform).AddComponent<UILabel>();
		// For the random match popup, AddComponent puts one UILabel on the popup root and
		// GetComponent then returns that same label, so the message and count fields share it.
		if (popup.GetComponent<PopupRandomMatch>() != null)
		{
			popup.GetComponent<PopupRandomMatch>().m_msgLabel = popup.AddComponent<UILabel>();
			popup.GetComponent<PopupRandomMatch>().m_countLabel = popup.GetComponent<UILabel>();
		}
		// The private instance field is set by reflection; a field name PopupManager does not have
		// makes GetField return null and SetValue throw.
		typeof(PopupManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PopupManager.Instance, popup);
	}

	static GameObject LastPopup()
	{
		// Children of the PopupManager object are enumerated in sibling order, so the last one is
		// the popup parented most recently.
		return PopupManager.Instance.transform.Cast<Transform>().Last().gameObject;
	}

	static T Find<T>(string name) where T : Component
	{
		return Util.FindChildObject(menuRoot, name).GetComponent<T>();
	}

	static List<ResData.FriendInfo> Friends()
	{
		// Copies the client's current friend list into a new typed list on each call, so each call
		// sees the latest data.
		return Global.Instance.m_friendList.friendList.Cast<ResData.FriendInfo>().ToList();
	}

	static LeagueManageFriendsListItem FriendRow(string name)
	{
		// Matches by the row's friend name label; First throws when no drawn row has that name.
		return Find<LeagueManageFriends>("LeagueManageFriends").m_LoadingPanel.GetItemList().Select(r => r.go.GetComponent<LeagueManageFriendsListItem>())
			.First(r => r.m_FriendName.text == name);
	}

	static void Search(string name)
	{
		// The name is typed into the input first, because the search reads it when clicked.
		Find<UIInput>("Nickname").text = name;
		Find<LeaguePlayerSearch>("LeaguePlayerSearch").OnClickSearch();
	}

	[Fact]
	public void FriendsRequestAcceptListDelete()
	{
		Account[] a = Start();
		LeagueFriends friends = Find<LeagueFriends>("Panel_LeagueFriends");
		UIDraggableLoadingPanel searchList = Find<LeaguePlayerSearch>("LeaguePlayerSearch").panelAnimation;
		ActAs(a[0]);
		// The ranking screen's friends button opens the friends panel; the test then waits for it
		// to become active.
		Find<LeagueRanking>("Panel_LeagueRanking").OnClickFriends();
		Assert.True(GameFixture.RunUntil(() => friends.gameObject.activeSelf, 20f));
		Assert.Empty(Friends());

		// A searches: nothing for an unknown name, B by name; A asks B and the row leaves the search list.
		friends.OnClickTabPlayerSearch();
		Assert.True(GameFixture.RunUntil(() => friends.goTabPlayerSearch.activeSelf, 20f));
		// The default popup template is installed before the search so the error popup can open.
		GameFixture.PopupDefault();
		// Names from Create start with "p", so a name starting with "nobody" matches no account.
		Search("nobody" + a[0].Name);
		Assert.True(GameFixture.RunUntil(() => LastPopup().name.EndsWith("_PopupDefault"), 20f));
		// The error popup's subject holds the number of the Facebook_Invalid_Friend code.
		Assert.Contains(((int)EErrorCode.Facebook_Invalid_Friend).ToString(), Util.FindChildObject(LastPopup(), "Label_Subject").GetComponent<UILabel>().text);
		Assert.DoesNotContain(searchList.GetItemList(), r => r.go.GetComponent<LeaguePlayerSearchListItem>().LabelNickname.text.StartsWith("nobody"));
		PopupManager.Instance.ClosePopup();
		Search(a[1].Name);
		// The search reply counts as handled once its ResFriend key is gone from _Receives.
		Assert.True(GameFixture.RunUntil(() => !SendPacket.Instance._Receives.ContainsKey("ResFriend"), 20f));
		Assert.Equal(a[1].Name, Assert.Single(searchList.GetItemList()).go.GetComponent<LeaguePlayerSearchListItem>().LabelNickname.text);
		// Adding from the search row sends the request; the row then leaves the list and A's only
		// entry is in RequestTrue state.
		searchList.GetItemList()[0].go.GetComponent<LeaguePlayerSearchListItem>().OnClickDefaultAdd();
		Assert.True(GameFixture.RunUntil(() => searchList.GetItemList().Count == 0, 20f));
		Assert.Equal(Client.Enum.eFriendState.RequestTrue, Assert.Single(Friends()).state);

		// B sees the request waiting and accepts it; both list each other.
		ActAs(a[1]);
		friends.OnClickTabManageFriends();
		// B's list must hold exactly the one waiting request before its row is read.
		Assert.True(GameFixture.RunUntil(() => friends.goTabManageFriends.activeSelf && Global.Instance.m_friendList.friendList.Count == 1, 20f));
		// The rows are read only after three more frames have run.
		EngineLoop.RunFrames(3);
		FriendRow(a[0].Name).OnClickWaitOK();
		Assert.True(GameFixture.RunUntil(() => Friends().Any(f => f.state == Client.Enum.eFriendState.RealFriend), 20f));
		// After the accept, B's single friend entry carries A's serial.
		Assert.Equal(a[0].Serial, Assert.Single(Friends()).userNo);
		ActAs(a[0]);
		friends.OnClickTabManageFriends();
		// Back as A, opening the tab reloads the list, which now shows B as a real friend.
		Assert.True(GameFixture.RunUntil(() => Friends().Any(f => f.userNo == a[1].Serial && f.state == Client.Enum.eFriendState.RealFriend), 20f));

		// A deletes B after confirming.
		EngineLoop.RunFrames(3);
		// Deleting first opens a confirmation popup; its right button confirms.
		FriendRow(a[1].Name).OnClickDefaultDel();
		LastPopup().GetComponent<PopupEvent>().OnClick_RightButton();
		Assert.True(GameFixture.RunUntil(() => Friends().Count == 0, 20f));
		// On the server B's friend list is empty too, so the delete removes the link on both
		// sides.
		Assert.Empty(GameFixture.Server.State.Find(a[1].Serial).friends);
	}

	static List<RankingInfo> Ranking()
	{
		return Global.Instance.m_rankingList.ranking.Cast<RankingInfo>().ToList();
	}

	static LeagueRankingListItem RankingRow(long serial)
	{
		// The row whose rank label is the account's 1-based place in the ranking: index 2 gives
		// "3", and an account missing from the ranking gives index -1 and the label "0".
		return Find<LeagueRankingList>("LeagueRankingList").panelAnimation.GetItemList().Select(r => r.go.GetComponent<LeagueRankingListItem>())
			.FirstOrDefault(r => r.LabelRank.text == (Ranking().FindIndex(i => i.user.user_no == serial) + 1).ToString());
	}

	[Fact]
	public void RankingOrdersAccountsByPointsAndARankedPlayerCanBeChallenged()
	{
		Account[] a = Start();
		ActAs(a[0]);
		OpenLeague();
		// The bottom bar's League button opens the ranking; the wait also needs B's row to be
		// drawn.
		Find<MenuBottomUI>("Panel_BottomUI").OnClick_League();
		Assert.True(GameFixture.RunUntil(() => Find<LeagueRanking>("Panel_LeagueRanking").gameObject.activeSelf && RankingRow(a[1].Serial) != null, 20f));

		// A challenges B from the ranking and wins; back in the menu the ranking puts A above B.
		RankingRow(a[1].Serial).OnClickDrag();
		LeagueMatchInfo match = Find<LeagueRanking>("Panel_LeagueRanking").PanelMatchInfo.GetComponent<LeagueMatchInfo>();
		Assert.Equal(a[1].Name, match.nameLabel.text);
		match.OnMatchingGame();
		// Starting the match loads the TCGGame level with B's serial as the enemy.
		Assert.True(GameFixture.RunUntil(() => Application.loadedLevelName == "TCGGame", 20f));
		Assert.Equal(a[1].Serial, Global.Instance.m_resStartTcgBattle.enemyInfo.match.account_serial_no);
		// A reports the battle as won directly through the battle end request.
		Call(cb => SendPacket.Instance.ReqEndTcgBattle(ETcgResultType.Win, cb));
		// When AdventureMenu loads, Menu builds the menu objects again and replaces menuRoot; the
		// handler is removed in finally so it does not outlive this test.
		Action<string> scene = level => { if (level == "AdventureMenu") Menu(); };
		EngineLoop.LevelLoaded += scene;
		try
		{
			StateManager.Instance.ReturnLevel_RankingMode();
			Assert.True(GameFixture.RunUntil(() => Application.loadedLevelName == "AdventureMenu" && StateManager.Instance.eCurState == StateManager.eState.RANKING_MATCH, 20f));
		}
		finally
		{
			EngineLoop.LevelLoaded -= scene;
		}
		// Read again after the reload, because the ranking screen from before the battle belongs
		// to the old menu.
		LeagueRanking ranking = Find<LeagueRanking>("Panel_LeagueRanking");
		Assert.True(GameFixture.RunUntil(() => RankingRow(a[0].Serial) != null, 20f));
		List<RankingInfo> list = Ranking();
		// The list must already be sorted by points, highest first; OrderByDescending is stable,
		// so equal points keep their order and still pass.
		Assert.Equal(list.OrderByDescending(r => r.user.point).Select(r => r.user.user_no), list.Select(r => r.user.user_no));
		Assert.True(list.FindIndex(r => r.user.user_no == a[0].Serial) < list.FindIndex(r => r.user.user_no == a[1].Serial));
		LeagueMyRankingInfo mine = ranking.PanelMyRankingInfo.GetComponent<LeagueMyRankingInfo>();
		// The my-ranking panel shows A's 1-based place: for index 0 the label is "1".
		Assert.Equal((list.FindIndex(r => r.user.user_no == a[0].Serial) + 1).ToString(), mine.LabelRank.text);
		Assert.Equal(a[0].Name, mine.LabelNickname.text);
		Assert.StartsWith("Reset", ranking.LabelTime.text);
		// A's match info (1 win, no loss), as a row's tap sets it.
		ranking.SetMatchInfo(list.Single(r => r.user.user_no == a[0].Serial));
		match = ranking.PanelMatchInfo.GetComponent<LeagueMatchInfo>();
		// The three labels are joined with "|", so one comparison checks the wins, losses and win
		// rate together.
		Assert.Equal("Wins 1|Losses 0|Win rate 100%", match.starLabel.text + "|" + match.winRateLabel.text + "|" + match.getRateLabel.text);
	}

	[Fact]
	public void RandomMatchStartsABattleAgainstAnotherAccount()
	{
		Account[] a = Start();
		ActAs(a[0]);
		OpenLeague();
		// The random match popup template is installed before the button that opens it.
		PopupTemplate("m_popupRandomMatch", typeof(PopupRandomMatch));
		GameFixture.PopupDefault();
		// Less AP than a battle costs: the store is offered and nothing is sent.
		GameFixture.Server.State.Find(a[0].Serial).account.m_AP = 1;
		Call(cb => SendPacket.Instance.ReqAccount(cb));
		Find<LeagueRanking>("Panel_LeagueRanking").OnClickRandomMatch();
		LastPopup().GetComponent<PopupRandomMatch>().OnClick_OK();
		// With 1 AP the open popup's description is design text 352, and no battle starts.
		Assert.Equal(DesignText.Instance.GetText(352), Util.FindChildObject(LastPopup(), "Label_Description").GetComponent<UILabel>().text);
		// At 2 AP the battle starts, so a random match costs more than 1 AP and at most 2.
		GameFixture.Server.State.Find(a[0].Serial).account.m_AP = 2;
		Call(cb => SendPacket.Instance.ReqAccount(cb));
		Find<LeagueRanking>("Panel_LeagueRanking").OnClickRandomMatch();
		LastPopup().GetComponent<PopupRandomMatch>().OnClick_OK();
		Assert.True(GameFixture.RunUntil(() => Application.loadedLevelName == "TCGGame", 20f));
		long enemy = Global.Instance.m_resStartTcgBattle.enemyInfo.match.account_serial_no;
		// The enemy is another account that the server knows, and the server records it as A's
		// enemy.
		Assert.NotEqual(a[0].Serial, enemy);
		Assert.NotNull(GameFixture.Server.State.Find(enemy));
		Assert.Equal(enemy, GameFixture.Server.State.Find(a[0].Serial).enemy);
	}

	static SignIn.FacebookSession.Person Person(Account a)
	{
		// The Facebook id is "fb" plus the account name, for example "fbp3f2a9c1b".
		return new SignIn.FacebookSession.Person { Id = "fb" + a.Name, Name = a.Name };
	}

	[Fact]
	public void FacebookAnswersNobodyIsLoggedInUnlessSignedIn()
	{
		Account[] a = Start();
		LeagueFriends friends = Find<LeagueFriends>("Panel_LeagueFriends");
		// The friends panel is turned on directly, not through the ranking screen.
		friends.gameObject.SetActive(true);
		SignIn.FacebookSession.SignOut();
		ActAs(a[0]);
		friends.OnClickTabFacebookFriends();
		Assert.True(friends.goProgram_LeagueFacebookFriendsNone.activeSelf);
		friends.OnClickFacebookLogin();
		// With no session, the login attempt leaves A's Facebook id on the server empty, even
		// after 30 frames.
		EngineLoop.RunFrames(30);
		Assert.Equal("", GameFixture.Server.State.Find(a[0].Serial).info.facebook_id);
		try
		{
			ActAs(a[1]);
			// B signs in alone first, so the server links B's Facebook id and A can later find B
			// as a playing friend.
			SignIn.FacebookSession.SignIn(Person(a[1]));
			friends.OnClickFacebookLogin();
			Assert.True(GameFixture.RunUntil(() => GameFixture.Server.State.Find(a[1].Serial).info.facebook_id == "fb" + a[1].Name, 20f));

			// A signs in with B as a playing friend and two to invite: B is listed, an invitation leaves the invite list.
			ActAs(a[0]);
			SignIn.FacebookSession.Person[] invitable = { new SignIn.FacebookSession.Person { Id = "x1", Name = "X1" }, new SignIn.FacebookSession.Person { Id = "x2", Name = "X2" } };
			// A's session lists A, then B as a friend who plays, then the two invitable people.
			SignIn.FacebookSession.SignIn(Person(a[0]), new[] { Person(a[1]) }, invitable);
			friends.OnClickFacebookLogin();
			Assert.True(GameFixture.RunUntil(() => GameFixture.Server.State.Find(a[0].Serial).info.facebook_id == "fb" + a[0].Name, 20f));
			friends.OnClickTabFacebookFriends();
			UIDraggableLoadingPanel fbRows = Find<LeagueFacebookFriends>("LeagueFacebookFriends").uiLoadScroll;
			Assert.True(GameFixture.RunUntil(() => fbRows.GetItemList().Count == 1, 20f));
			Assert.Equal(a[1].Name, fbRows.GetItemList()[0].go.GetComponent<LeagueFacebookFriendsListItem>().m_infoName.text);
			friends.OnClickTabFacebookInvite();
			UIDraggableLoadingPanel inviteRows = Find<LeagueFacebookInvite>("LeagueFacebookInvite").uiLoadScroll;
			Assert.True(GameFixture.RunUntil(() => inviteRows.GetItemList().Count == 2, 20f));
			// Inviting the first row sends a request for "x1" and leaves only X2 in the list.
			inviteRows.GetItemList()[0].go.GetComponent<LeagueFacebookInviteListItem>().OnClickDefaultAdd();
			Assert.Equal("x1", SignIn.FacebookSession.Requests.Last().Value);
			Assert.Equal("X2", Assert.Single(inviteRows.GetItemList()).go.GetComponent<LeagueFacebookInviteListItem>().m_infoName.text);

			// Leaving the friends screen takes A's Facebook profile and playing friends to the ranking.
			friends.OnClickEscape();
			// Leaving the friends screen hides it and puts the state back to RANKING_MATCH.
			Assert.True(GameFixture.RunUntil(() => !friends.gameObject.activeSelf && StateManager.Instance.eCurState == StateManager.eState.RANKING_MATCH, 20f));
			Assert.Equal("fb" + a[0].Name, Global.Instance.m_facebookInfo.id);
			Assert.Equal(a[1].Name, ((ResData.ResFacebookFriend)Assert.Single(Global.Instance.m_facebookFriendList.gameFriendList)).friendInfo.nickname);
		}
		finally
		{
			// Signing out in finally keeps a session from carrying over into later tests, even
			// when an assert fails.
			SignIn.FacebookSession.SignOut();
		}
	}

	[Fact]
	public void LoadingListAddsAndRemovesRowsAsItsDataChanges()
	{
		Account[] a = Start();
		// A third account is needed so that one row is still left after the cancel.
		Account c = Create();
		ActAs(a[0]);
		// A asks B before the screen opens, so the first load already has one row.
		Call(cb => SendPacket.Instance.ReqRequestFriend(a[1].Serial, cb));
		LeagueFriends friends = Find<LeagueFriends>("Panel_LeagueFriends");
		friends.gameObject.SetActive(true);
		friends.OnClickTabManageFriends();
		UIDraggableLoadingPanel rows = Find<LeagueManageFriends>("LeagueManageFriends").m_LoadingPanel;
		Assert.True(GameFixture.RunUntil(() => rows.GetItemList().Count == 1, 20f));
		Call(cb => SendPacket.Instance.ReqRequestFriend(c.Serial, cb));
		// Opening the tab again reloads the list, which now has rows for B and the third account.
		friends.OnClickTabManageFriends();
		Assert.True(GameFixture.RunUntil(() => rows.GetItemList().Count == 2, 20f));
		// Cancelling B's request leaves only the third account's row, and on the server B no
		// longer lists anyone in invitedBy.
		FriendRow(a[1].Name).OnClickRequestCancel();
		Assert.True(GameFixture.RunUntil(() => rows.GetItemList().Count == 1, 20f));
		Assert.Equal(c.Name, rows.GetItemList()[0].go.GetComponent<LeagueManageFriendsListItem>().m_FriendName.text);
		Assert.Empty(GameFixture.Server.State.Find(a[1].Serial).invitedBy);
	}
}
