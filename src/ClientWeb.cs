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

/// <summary>
/// The game's client of the game server, over Api.WebClient: plug, save and design are the services whose
/// senders go out through it, net is the context they send with. It keeps the requests not yet answered,
/// and the last answered one, so that ReSend can send them again after an error; errors and timeouts go to
/// SendPacket.CheckNetwork.
/// </summary>
public class ClientWeb : IWebClientEventSink
{
	public enum AliveType
	{
		ENABLE_ALIVE_PACKET,
		DISABLE_ALIVE_PACKET,
	}

	private Transport m_web = new Transport();
	private System.Collections.Generic.List<IWebClientAliveEvent> m_aliveList = new System.Collections.Generic.List<IWebClientAliveEvent>();

	public ServiceAccount plug;
	public ServiceAccountInfo save;
	public ServiceDesign design;

	public ClientWeb()
	{
		m_web.Initialize(0, this);
		plug = new ServiceAccount(this);
		save = new ServiceAccountInfo(this);
		design = new ServiceDesign(this);
	}

	public IRmiContext net
	{
		get { return m_web.Context; }
	}

	public string serverUrl
	{
		get { return m_web.Url; }
		set { m_web.Url = value; }
	}

	public void AttachSend(IRmiSend send)
	{
		m_web.AttachSend(send);
	}

	public void AttachRecv(IRmiRecv recv)
	{
		m_web.AttachRecv(recv);
		if (recv is IWebClientAliveEvent)
		{
			m_aliveList.Add((IWebClientAliveEvent)recv);
		}
	}

	public void Start()
	{
		m_web.SetActive(true);
		foreach (IWebClientAliveEvent alive in m_aliveList)
		{
			alive.OnAliveEvent(AliveType.ENABLE_ALIVE_PACKET);
		}
	}

	public void Update()
	{
		m_web.Update();
	}

	public void Clear()
	{
		m_web.Clear();
	}

	/// <summary>
	/// Sends again, in order, the requests that got no reply; when every request was answered, the last one.
	/// </summary>
	public void ReSend()
	{
		m_web.Clear();
		Message[] list = m_web.pending.Count > 0 ? m_web.pending.ToArray() : (m_web.last != null ? new Message[] { m_web.last } : new Message[0]);
		m_web.pending.Clear();
		foreach (Message msg in list)
		{
			m_web.Send(net, msg);
		}
	}

	public bool OnSend(int seq)
	{
		return true;
	}

	public void OnRetrySend(int tryCount, ushort rmiId)
	{
	}

	public void OnProcesseMessage(bool isProcess, ushort rmiId)
	{
	}

	public void OnRecv(RmiContextClient context, int seq, string recv)
	{
		if (m_web.pending.Count > 0)
		{
			m_web.last = m_web.pending.Dequeue();
		}
	}

	public void OnError(int error, string errorString)
	{
		SendPacket.Instance.CheckNetwork(error, errorString);
	}

	public void OnTimeOut()
	{
		SendPacket.Instance.CheckNetwork((int)Api.EErrorCode.Req_TimeOut, "TimeOut");
	}

	/// <summary>The web client that also keeps each request it sends until its reply ends.</summary>
	private class Transport : WebClient
	{
		public System.Collections.Generic.Queue<Message> pending = new System.Collections.Generic.Queue<Message>();
		public Message last;

		public override void Send(IRmiContext context, Message msg)
		{
			pending.Enqueue(msg);
			base.Send(context, msg);
		}
	}
}
