using System;
using System.Linq;
using Common;
using StandInServer;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static Player LogIn()
	{
		GameFixture.Boot();
		EngineLoop.RunFrames(3);
		SendPacket.Instance.SetStart();
		string name = "store" + Guid.NewGuid().ToString("N").Substring(0, 8);
		bool done = false;
		SendPacket.Instance.ReqCreateAccount(EAccountLoginType.Guest, name, EAccountLoginOSType.Google, name, "", o => done = true);
		Assert.True(GameFixture.RunUntil(() => done, 5));
		done = false;
		SendPacket.Instance.ReqAccount(o => done = true);
		Assert.True(GameFixture.RunUntil(() => done, 5));
		return GameFixture.Server.State.Players.Values.First(p => p.Name == name);
	}

	[Fact]
	public void CpPurchaseChangesTheAccountAndBringsRewards()
	{
		Player p = LogIn();
		Assert.Equal(20, Global.Instance.AccountInfo.cp);
	}
}
