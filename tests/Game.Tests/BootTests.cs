/*
 * Tests the boot scene. Left to itself, the boot ends with no server URL, no market scheme and no
 * level. A status coroutine started by hand reads the served ServerStatus.txt. A normal status
 * leads to the Patch level with the service text's URL, version code 1 and market scheme. A
 * server-off or forced-update status sets only the market scheme.
 */
using System;
using System.IO;
using StandInServer;
using UnityEngine;
using Xunit;

public class BootTests
{
	// The boot scene without the test's URL override; the service text's server row points at the given server. Once the
	// scripts have started (the signature check stops ServerStatus.Start), the status coroutine is started by name.
	private static void BootBehindTheCheck(GameServer server)
	{
		GameFixture.Reset();
		BootScene.Create();
		TableServiceText.Instance.GetData("Popup_20001").Text = server.Url;
		EngineLoop.RunFrame();
		Assert.Null(Global.Instance.m_marketScheme);
		UnityEngine.Object.FindObjectOfType<ServerStatus>().StartCoroutine("Coroutin_LoadServerStatus");
	}

	private static GameServer StatusServer(string status)
	{
		// Each call gets its own temporary folder, so a status text written for one test is never
		// served to another.
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "www"));
		File.WriteAllText(Path.Combine(dir, "www", "ServerStatus.txt"), status);
		GameServer server = new GameServer(dir);
		// Port 0, as the fixture's own server uses, takes a free loopback port.
		server.Start(0);
		return server;
	}

	[Fact]
	public void BootStopsAtTheSignatureCheck()
	{
		GameFixture.Boot();
		EngineLoop.RunFrames(30);
		Assert.Null(SendPacket.Instance._ClientWeb.serverUrl);
		Assert.Null(Global.Instance.m_marketScheme);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void StatusFileLeadsToTheServiceTextUrlAndThePatchLevel()
	{
		BootBehindTheCheck(GameFixture.Server);
		Assert.True(GameFixture.RunUntil(() => Application.loadedLevelName == "Patch", 20f));
		Assert.Equal(GameFixture.Server.Url, SendPacket.Instance._ClientWeb.serverUrl);
		Assert.Equal(1, Global.Instance.m_serverVersionCode);
		Assert.Equal("market://details?id=game", Global.Instance.m_marketScheme);
	}

	/// <summary>
	/// The two rows also differ in line endings, so the status text is checked with both LF and
	/// CRLF.
	/// </summary>
	[Theory]
	[InlineData("VersionCode=1\nIsGoMarket=false\nIsOnServer=false\nMarketScheme=off\n")]
	[InlineData("VersionCode=6\r\nIsGoMarket=true\r\nIsOnServer=true\r\nMarketScheme=update\r\n")]
	public void ServerOffOrForcedUpdateStopsTheBoot(string status)
	{
		GameServer server = StatusServer(status);
		try
		{
			BootBehindTheCheck(server);
			Assert.True(GameFixture.RunUntil(() => Global.Instance.m_marketScheme != null, 20f));
			// The ten extra frames give the boot time to go on after the scheme is set, so the
			// null URL, version 0 and empty level show that it stopped.
			EngineLoop.RunFrames(10);
			Assert.Null(SendPacket.Instance._ClientWeb.serverUrl);
			Assert.Equal(0, Global.Instance.m_serverVersionCode);
			Assert.Equal("", Application.loadedLevelName);
		}
		finally
		{
			// The per-test server is stopped even when an assertion fails.
			server.Stop();
		}
	}
}
