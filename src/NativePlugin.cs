using UnityEngine;

/// <summary>
/// The game's bridge to the device's native plugin: push id, signing hash, rooting check and the
/// chosen language.
/// </summary>
public class NativePlugin : DontDestroy<NativePlugin>
{
	public string GetPushId()
	{
		return Device.NativeDevice.PushId();
	}

	public string GetSignatureSHA1()
	{
		return Device.NativeDevice.SignatureSHA1();
	}

	public bool IsRootingDevice()
	{
		return Device.NativeDevice.IsRooted();
	}

	public void SetLanguage(int language)
	{
		Device.NativeDevice.SetLanguage(language);
	}
}
