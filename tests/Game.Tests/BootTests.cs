using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootStopsAtTheSignatureCheck()
	{
		GameFixture.Boot();
		EngineLoop.RunFrames(30);
		Assert.Null(SendPacket.Instance._ClientWeb.serverUrl);
		Assert.Equal("", Application.loadedLevelName);
	}
}
