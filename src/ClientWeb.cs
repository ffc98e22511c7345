using IO = System.IO;

using Api;

/// <summary>
/// Callback type that receives one untyped object and returns a bool.
/// </summary>
public delegate bool ReceiveDelegate(object _obj);

/// <summary>
/// Implementers receive the client's AliveType changes.
/// </summary>
public interface IWebClientAliveEvent
{
	void OnAliveEvent(ClientWeb.AliveType type);
}
