using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StandInServer;
using UnityEngine;
using Xunit;

public class PatchTests
{
	/// <summary>A fresh engine on the given data folder (null: a new one), the boot objects pointed at the server, behind the signature check.</summary>
	static void Start(GameServer server, string data)
	{
		GameFixture.Reset();
		if (data != null)
		{
			Environment.SetEnvironmentVariable("ENGINE_DATA_PATH", data);
		}
		BootScene.Create(server.Url);
		GameObject.Find("ServerStatus").SetActive(false);
		SendPacket.Instance.SetStart();
	}

	/// <summary>The table patch screen as the menu scene holds it; StateManager opens it.</summary>
	static PatchTable StartTablePatch(GameServer server, string data)
	{
		Start(server, data);
		GameObject root = new GameObject("MenuRoot");
		GameObject panel = new GameObject("Panel_PatchTable");
		panel.transform.parent = root.transform;
		panel.SetActive(false);
		new GameObject("LoadingBar").AddComponent<UISprite>().transform.parent = panel.transform;
		new GameObject("Count").AddComponent<UILabel>().transform.parent = panel.transform;
		new GameObject("Panel_TalmeriaCI").transform.parent = root.transform;
		new GameObject("StateManager").AddComponent<StateManager>();
		return panel.AddComponent<PatchTable>();
	}

	static bool RunTablePatch(GameServer server, string data, float seconds = 20f)
	{
		StartTablePatch(server, data);
		return GameFixture.RunUntil(() => StateManager.Instance.eCurState == StateManager.eState.TALMERIA_CI, seconds);
	}

	static string CacheFile(string table)
	{
		return Path.Combine(Application.persistentDataPath, "CacheTable_" + SendPacket.Instance.CurrentServerType, table);
	}

	[Fact]
	public void TablePatchDownloadsNewerTablesAndLoadsTheRestFromTheCache()
	{
		GameServer server = new GameServer();
		server.Start(0);
		try
		{
			PatchTable patch = StartTablePatch(server, null);
			string data = Environment.GetEnvironmentVariable("ENGINE_DATA_PATH");
			UILabel count = Util.FindChildObject(patch.gameObject, "Count").GetComponent<UILabel>();
			Assert.True(GameFixture.RunUntil(() => !string.IsNullOrEmpty(count.text), 20f));
			Match progress = Regex.Match(count.text, @"^\((\d+)/(\d+)\)$");
			Assert.Equal(server.State.DesignVersions.Count.ToString(), progress.Groups[2].Value);
			Assert.Equal(int.Parse(progress.Groups[1].Value) / (float)server.State.DesignVersions.Count, Util.FindChildObject(patch.gameObject, "LoadingBar").GetComponent<UISprite>().fillAmount);
			Assert.True(GameFixture.RunUntil(() => StateManager.Instance.eCurState == StateManager.eState.TALMERIA_CI, 20f));
			Assert.Equal(server.State.DesignVersions.Count, patch.m_step);
			Assert.Equal("OK", DesignText.Instance.GetText(16));
			Assert.Equal("Rare", DesignText.Instance.GetTextType("CardRarityType", 2));
			Assert.Equal(3, DesignCommonValue.Instance.GetValue(Common.ECommonValue.Card_Deck_Default_Count));
			Assert.Equal(2, DesignTable.Instance.LoadedObjects.stage.byKey[101].ap);
			Assert.Contains(DesignTable.Instance.LoadedObjects.stage.byKey[102], DesignTable.Instance.LoadedObjects.stage.map_list[1]);
			byte[] text = File.ReadAllBytes(CacheFile("tbl_text"));
			byte[] card = File.ReadAllBytes(CacheFile("tbl_card"));

			// Nothing newer: every table comes from the cache, none is written again.
			Assert.True(RunTablePatch(server, data));
			Assert.Equal("OK", DesignText.Instance.GetText(16));
			Assert.Equal(text, File.ReadAllBytes(CacheFile("tbl_text")));
			Assert.Equal(card, File.ReadAllBytes(CacheFile("tbl_card")));

			// A newer tbl_text on the server is downloaded again; tbl_card still comes from the cache.
			server.State.DesignVersions.First(v => v.table_name == "tbl_text").version = 2;
			Assert.True(RunTablePatch(server, data));
			Assert.Equal("OK", DesignText.Instance.GetText(16));
			Assert.NotEqual(text, File.ReadAllBytes(CacheFile("tbl_text")));
			Assert.Equal(card, File.ReadAllBytes(CacheFile("tbl_card")));
			Assert.NotEmpty(DesignTable.Instance.LoadedObjects.card.ids);

			// A damaged cache file is refused: its table stays empty and the patch goes no further.
			File.WriteAllBytes(CacheFile("tbl_card"), card.Take(card.Length - 1).ToArray());
			Assert.False(RunTablePatch(server, data, 2f));
			Assert.Empty(DesignTable.Instance.LoadedObjects.card.ids);
		}
		finally
		{
			server.Stop();
		}
	}

	/// <summary>The asset-bundle patch scene: Patch with its FileCache; true when it goes on to the menu scene.</summary>
	static Patch RunBundlePatch(GameServer server, string data)
	{
		Start(server, data);
		GameObject go = new GameObject("Patch");
		go.AddComponent<FileCache>();
		Patch patch = go.AddComponent<Patch>();
		GameFixture.RunUntil(() => Application.loadedLevelName == "AdventureMenu" || PopupManager.Instance.transform.Find("PopupDefault(Clone)") != null, 20f);
		return patch;
	}

	[Fact]
	public void BundlePatchDownloadsListedFilesKeepsThemByVersionAndReportsAMissingOne()
	{
		string baseDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		string patchDir = Path.Combine(baseDir, "www", "patch", "Android");
		Directory.CreateDirectory(patchDir);
		foreach (string file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "www", "patch", "Android")))
		{
			File.Copy(file, Path.Combine(patchDir, Path.GetFileName(file)));
		}
		GameServer server = new GameServer(baseDir);
		server.Start(0);
		try
		{
			Patch patch = RunBundlePatch(server, null);
			string data = Environment.GetEnvironmentVariable("ENGINE_DATA_PATH");
			Assert.Equal("AdventureMenu", Application.loadedLevelName);
			Assert.Equal(13, patch.maxStep);
			Assert.Equal(13, patch.step);
			Assert.Equal("1", UtilFile.ReadStringFromFile("cache/Sound_BGM.version"));
			Assert.True(UtilFile.Exists("cache/Sound_FX.asset"));

			// The second run finds both in its cache: the server no longer has them.
			File.Delete(Path.Combine(patchDir, "Sound_BGM.zip"));
			File.Delete(Path.Combine(patchDir, "Sound_FX.zip"));
			patch = RunBundlePatch(server, data);
			Assert.Equal("AdventureMenu", Application.loadedLevelName);
			Assert.Equal(13, patch.step);

			// A listed file the server doesn't have: the error popup (quit or retry), no menu scene.
			File.AppendAllText(Path.Combine(patchDir, "version.html"), "1||Sound_Voice||20\n");
			patch = RunBundlePatch(server, data);
			Assert.NotNull(PopupManager.Instance.transform.Find("PopupDefault(Clone)"));
			Assert.Equal("", Application.loadedLevelName);
			Assert.Equal(14, patch.maxStep);
			Assert.Equal(14, patch.step);
		}
		finally
		{
			server.Stop();
			Directory.Delete(baseDir, true);
		}
	}
}
