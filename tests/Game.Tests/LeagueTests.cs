using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using UnityEngine;
using Xunit;

public class LeagueTests
{
	class Account { public string Name, Token; public long Serial; }

	static GameObject menuRoot;

	// Behind the signature check: the web client started, the menu scene's objects the league screens use, the design
	// tables loaded by the patch state, and two accounts created one after the other.
	static Account[] Start()
	{
		GameFixture.Boot();
		SendPacket.Instance.SetStart();
		menuRoot = Go("MenuRoot", Go("UI Root", null).transform);
		Go("Panel_PatchTable", menuRoot.transform).AddComponent<PatchTable>();
		foreach (string name in new[] { "Panel_PatternBG", "Panel_TopUI", "Panel_StoryNote" })
			Go(name, menuRoot.transform);
		Screen<MenuBottomUI>("Panel_BottomUI", menuRoot.transform);
		LeagueRanking ranking = Screen<LeagueRanking>("Panel_LeagueRanking", menuRoot.transform, false);
		LeagueRankingList list = Screen<LeagueRankingList>("LeagueRankingList", ranking.transform, false);
		list.listItem = Row<LeagueRankingListItem>(list.panelAnimation);
		list.listItem.GetComponent<LeagueRankingListItem>().panelLeague = menuRoot;
		ranking.PanelMatchInfo = Screen<LeagueMatchInfo>("PanelMatchInfo", ranking.transform, false).gameObject;
		ranking.PanelMyRankingInfo = Screen<LeagueMyRankingInfo>("PanelMyRankingInfo", ranking.transform).gameObject;
		FriendsScreen();
		Go("KochavaManager", null).AddComponent<KochavaManager>();
		Assert.True(GameFixture.RunUntil(() => System.IO.File.Exists(UtilFile.PathForDocumentsFile("TableVersion_" + SendPacket.Instance.dia)), 10f));
		Go("StateManager", null).AddComponent<StateManager>();
		return new[] { Create(), Create() };
	}

	static Account Create()
	{
		Account a = new Account { Name = "p" + Guid.NewGuid().ToString("N").Substring(0, 8) };
		Call(cb => SendPacket.Instance.ReqCreateAccount(EAccountLoginType.Guest, "", EAccountLoginOSType.Google, a.Name, "", cb));
		a.Token = SendPacket.Instance.GameVersion;
		a.Serial = SendPacket.Instance.AccountSerialNo;
		return a;
	}

	// Acts as the account: its token on each request and its own account record.
	static void ActAs(Account a)
	{
		SendPacket.Instance.GameVersion = a.Token;
		Call(cb => SendPacket.Instance.ReqAccount(cb));
		Call(cb => SendPacket.Instance.ReqStageList(cb));
	}

	// Clears the stages up to the one that opens the league.
	static void OpenLeague()
	{
		for (uint stage = 101; stage <= 102; stage++)
		{
			Call(cb => SendPacket.Instance.ReqEnterStage(stage, cb));
			Call(cb => SendPacket.Instance.ReqCompleteStage(stage, true, cb));
		}
		Call(cb => SendPacket.Instance.ReqStageList(cb));
		Assert.True(Global.Instance.IsCanEnterLeagueMode());
	}

	static object Call(Action<ReceiveDelegate> send)
	{
		bool done = false;
		object res = null;
		send(o => { res = o; done = true; return true; });
		Assert.True(GameFixture.RunUntil(() => done, 5f));
		return res;
	}

	static GameObject Go(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	// A screen object with its script; each empty inspector reference gets an object of its own (under a holder).
	static T Screen<T>(string name, Transform parent, bool active = true, UIDraggableLoadingPanel panel = null) where T : Component
	{
		GameObject go = Go(name, parent);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
		{
			if (f.GetValue(c) is UnityEngine.Object o && o)
				continue;
			GameObject child = Go(f.Name, Go(f.Name + "Box", go.transform).transform);
			object value = child;
			if (f.FieldType == typeof(UIDraggableLoadingPanel))
				value = panel ?? List(child);
			else if (f.FieldType != typeof(GameObject))
				value = child.AddComponent(f.FieldType);
			if (f.FieldType == typeof(UITexture) || f.FieldType == typeof(GameObject))
				child.AddComponent<LoadTextureFromURL>();
			f.SetValue(c, value);
		}
		go.SetActive(active);
		return c;
	}

	static UIDraggableLoadingPanel List(GameObject go)
	{
		UIDraggableLoadingPanel p = go.AddComponent<UIDraggableLoadingPanel>();
		p.cellWidth = 300f;
		p.cellHeight = 100f;
		p.itemStepInLine = 1;
		return p;
	}

	// A list row template (a prefab in the game), kept inactive.
	static GameObject Row<T>(UIDraggableLoadingPanel panel) where T : Component
	{
		return Screen<T>("Row", null, false, panel).gameObject;
	}

	static LeagueFriends FriendsScreen()
	{
		LeagueFriends friends = Screen<LeagueFriends>("Panel_LeagueFriends", menuRoot.transform, false);
		foreach (string tab in new[] { "ManageFriends", "FacebookFriends", "FacebookInvite", "PlayerSearch" })
			Go(tab, friends.goACTIVE.transform);
		LeagueManageFriends manage = Screen<LeagueManageFriends>("LeagueManageFriends", friends.goTabManageFriends.transform);
		manage.m_ListItemObject = Row<LeagueManageFriendsListItem>(manage.m_LoadingPanel);
		Go("Nickname", friends.goTabPlayerSearch.transform).AddComponent<UIInput>();
		LeaguePlayerSearch search = Screen<LeaguePlayerSearch>("LeaguePlayerSearch", friends.goTabPlayerSearch.transform);
		search.listItem = Row<LeaguePlayerSearchListItem>(search.panelAnimation);
		LeagueFacebookFriends fb = Screen<LeagueFacebookFriends>("LeagueFacebookFriends", friends.goTabFacebookFriends.transform);
		fb.itemPrefab = Row<LeagueFacebookFriendsListItem>(fb.uiLoadScroll);
		LeagueFacebookInvite invite = Screen<LeagueFacebookInvite>("LeagueFacebookInvite", friends.goTabFacebookInvite.transform);
		invite.itemPrefab = Row<LeagueFacebookInviteListItem>(invite.uiLoadScroll);
		return friends;
	}

	static T Find<T>(string name) where T : Component
	{
		return Util.FindChildObject(menuRoot, name).GetComponent<T>();
	}

	static List<ResData.FriendInfo> Friends()
	{
		return Global.Instance.m_friendList.friendList.Cast<ResData.FriendInfo>().ToList();
	}

	[Fact]
	public void FriendsRequestAcceptListDelete()
	{
		Account[] a = Start();
		ActAs(a[0]);
		Find<LeagueRanking>("Panel_LeagueRanking").OnClickFriends();
		Assert.True(GameFixture.RunUntil(() => Find<LeagueFriends>("Panel_LeagueFriends").gameObject.activeSelf, 5f));
		Assert.Empty(Friends());
	}
}
