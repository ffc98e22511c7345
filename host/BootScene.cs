// The start: the boot scene's root objects with their scripts, as the engine would load them. The scene file, its
// layout and its inspector values are not in the repository; only what the boot's scripts read at once is made here.
using UnityEngine;

public static class BootScene
{
	public static void Create(string serverUrl = null)
	{
		Add<NativePlugin>("NativePlugin");

		// PopupManager finds its network-loading overlay as a child when it wakes, and reads its three security codes,
		// inspector values that the repository doesn't hold: they stay empty.
		GameObject popupRoot = new GameObject("PopupManager");
		popupRoot.SetActive(false);
		new GameObject("PopupNetworkLoading").transform.parent = popupRoot.transform;
		popupRoot.AddComponent<PopupManager>().m_securityCode = new string[] { "", "", "" };
		popupRoot.SetActive(true);

		SendPacket sendPacket = Add<SendPacket>("SendPacket");
		if (serverUrl != null)
		{
			sendPacket._Url = serverUrl;
		}

		Add<ServerStatus>("ServerStatus");
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
