// Test support: the engine stand-in's state is static, so tests run one at a time, each on a fresh engine, data folder
// and set of the game's plain singletons; the game server stand-in runs in-process on a free loopback port.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StandInServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class GameFixture
{
	static GameServer server;

	public static GameServer Server
	{
		get
		{
			if (server == null)
			{
				server = new GameServer();
				server.Start(0);
			}
			return server;
		}
	}

	/// <summary>A fresh engine, an empty data folder, and the plain singletons (Global, Option, ...) made anew.</summary>
	public static void Reset()
	{
		EngineLoop.Reset();
		// Loaded placeholders (popup templates and art prefabs that a test filled in) don't outlive their test.
		foreach (Type t in new[] { typeof(Resources), typeof(AssetBundle) })
			((System.Collections.IDictionary)t.GetField("loaded", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		Environment.SetEnvironmentVariable("ENGINE_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		foreach (Type type in typeof(Global).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
		{
			for (Type b = type.BaseType; b != null; b = b.BaseType)
			{
				if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Singleton<>))
				{
					b.GetField("_instance").SetValue(null, null);
				}
			}
		}
	}

	/// <summary>Reset, then the boot scene's root objects as the start makes them, pointed at the server stand-in.</summary>
	public static void Boot()
	{
		Reset();
		BootScene.Create(Server.Url);
	}

	public static bool RunUntil(Func<bool> condition, float seconds = 10f)
	{
		return EngineLoop.RunUntil(condition, seconds);
	}

	/// <summary>Sends a request and waits for its reply; returns what the reply callback got.</summary>
	public static object Call(Action<ReceiveDelegate> send)
	{
		bool done = false;
		object res = null;
		send(o => { res = o; done = true; return true; });
		Assert.True(RunUntil(() => done, 20f));
		return res;
	}

	public static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	/// <summary>The default popup's prefab (missing art: a blank placeholder) given the parts PopupManager fills in.</summary>
	public static void PopupDefault()
	{
		GameObject popup = (GameObject)Resources.Load("UI/Prefabs/Popup/PopupDefault");
		if (popup.GetComponent<UIPanel>() != null)
			return;
		popup.AddComponent<UIPanel>();
		popup.AddComponent<PopupEvent>();
		foreach (string part in new[] { "Subject", "Description", "Left", "Center", "Right" })
		{
			Child(popup, "Label_" + part, typeof(UILabel));
			Child(popup, "Button_" + part);
		}
	}

	/// <summary>The texts of the popup on top: its subject and description.</summary>
	public static string TopPopup()
	{
		Transform top = PopupManager.Instance.transform.Cast<Transform>().Last(t => t.GetComponent<PopupEvent>() != null);
		return top.gameObject.FindChildObject("Label_Subject").GetComponent<UILabel>().text + "|" + top.gameObject.FindChildObject("Label_Description").GetComponent<UILabel>().text;
	}

	/// <summary>The asset patch scene (Patch with its FileCache) run on the server's patch list up to the menu scene it
	/// loads: the art bundles (blank) are then loaded, and each asset is one placeholder a test may fill.</summary>
	public static void Art()
	{
		Child(null, "Patch", typeof(FileCache), typeof(Patch));
		Assert.True(RunUntil(() => Application.loadedLevelName == "AdventureMenu", 20f));
	}

	/// <summary>Behind the signature check: the web client started, a new account created and read, the design tables loaded through PatchTable.</summary>
	public static Player NewAccount(string name)
	{
		SendPacket.Instance.SetStart();
		Call(cb => SendPacket.Instance.ReqCreateAccount(Common.EAccountLoginType.Guest, name, Common.EAccountLoginOSType.Google, name, "", cb));
		Call(cb => SendPacket.Instance.ReqAccount(cb));
		PatchTable patch = new GameObject("PatchTable").AddComponent<PatchTable>();
		Assert.True(RunUntil(() => patch.m_patchCount > 0 && patch.m_step == patch.m_patchCount, 20f));
		return Server.State.FindByName(name);
	}
}
