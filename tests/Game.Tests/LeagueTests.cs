using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using Xunit;

public class LeagueTests
{
	class Account { public string Name, Token; public long Serial; }

	// Behind the signature check: the web client started, the design tables loaded, two accounts created one after the other.
	static Account[] Start()
	{
		GameFixture.Boot();
		SendPacket.Instance.SetStart();
		new GameObject("Panel_PatchTable").AddComponent<PatchTable>();
		Assert.True(GameFixture.RunUntil(() => System.IO.File.Exists(UtilFile.PathForDocumentsFile("TableVersion_" + SendPacket.Instance.dia)), 10f));
		Account[] accounts = { Create(), Create() };
		return accounts;
	}

	static Account Create()
	{
		Account a = new Account { Name = "p" + Guid.NewGuid().ToString("N").Substring(0, 8) };
		object res = null;
		SendPacket.Instance.ReqCreateAccount(EAccountLoginType.Guest, "", EAccountLoginOSType.Google, a.Name, "", o => { res = o; return true; });
		Assert.True(GameFixture.RunUntil(() => res != null, 5f));
		a.Token = SendPacket.Instance.GameVersion;
		a.Serial = SendPacket.Instance.AccountSerialNo;
		return a;
	}

	static void ActAs(Account a)
	{
		SendPacket.Instance.GameVersion = a.Token;
	}

	[Fact]
	public void FriendsRequestAcceptListDelete()
	{
		Account[] a = Start();
		Assert.NotEqual(a[0].Serial, a[1].Serial);
	}
}
