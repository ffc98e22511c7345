/*
 * Tests three core parts. Save files written through UtilFile don't show their text on disk and
 * read back as written. A CInt whose stored field is changed behind its back reads 0 and raises
 * the "Memory Data Error" popup, whose button quits. A design-version request comes back through
 * SendPacket to its callback.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CoreTests
{
	[Fact]
	public void SaveFileRoundTripsThroughSecurityManager()
	{
		GameFixture.Reset();
		Global.Instance.m_privateHashKey = "save-key";
		UtilFile.WriteStringToFile("LoginData_Dev", "{\"account_name\":\"Kim\"}");

		Assert.DoesNotContain("Kim", File.ReadAllText(UtilFile.PathForDocumentsFile("LoginData_Dev")));
		Assert.Equal("{\"account_name\":\"Kim\"}", UtilFile.ReadStringFromFile("LoginData_Dev"));
		// A file written with false isn't read back as text: ReadStringFromFile gives its fallback
		// argument instead.
		UtilFile.WriteStringToFile("Option", "{\"m_bgm\":1}", false);
		Assert.Equal("none", UtilFile.ReadStringFromFile("Option", "none"));
	}

	[Fact]
	public void CIntDetectsAChangedValue()
	{
		GameFixture.Boot();
		GameFixture.PopupDefault();

		CInt hp = new CInt();
		hp.Value = 1200;
		Assert.Equal(1200, hp.Value);

		// Boxing lets FieldInfo.SetValue change the same object that is cast back, whether CInt is
		// a class or a struct. Flipping bit 0x40 of the stored field changes it without going
		// through Value.
		object memory = hp;
		FieldInfo stored = typeof(CInt).GetField("m_value", BindingFlags.NonPublic | BindingFlags.Instance);
		stored.SetValue(memory, (int)stored.GetValue(memory) ^ 0x40);
		hp = (CInt)memory;

		Assert.Equal(0, hp.Value);
		GameObject popup = Util.FindChildObject(PopupManager.Instance.gameObject, "0_PopupDefault");
		Assert.Equal("Memory Data Error", Util.FindChildObject(popup, "Label_Description").GetComponent<UILabel>().text);
		popup.GetComponent<PopupEvent>().OnClick_CenterButton();
		Assert.True(EngineLoop.Quitting);
	}

	[Fact]
	public void ClientWebRoutesTheReplyToItsServiceReceiver()
	{
		GameFixture.Boot();
		EngineLoop.RunFrame();
		SendPacket.Instance.SetStart();
		List<design.tbl_modified_table> versions = null;
		SendPacket.Instance.ReqDesignVersion(obj => { versions = (List<design.tbl_modified_table>)obj; return true; });

		Assert.True(GameFixture.RunUntil(() => versions != null, 20f));
		Assert.NotEmpty(versions);
	}
}
