/*
 * Provides a length-prefixed TCP transport, a pooled TCP server and an HTTP RMI client whose
 * messages are compressed and then encrypted on the way out and unpacked in reverse on the way in.
 * TcpCore writes each outgoing body behind a 2-byte length header into a circular send buffer. It
 * splits incoming bytes back into frames in a lock-guarded receive queue that subclasses drain:
 * TcpClient hands frames to an event sink, and TcpRemote processes them on the thread pool.
 * TcpServer accepts sockets on a listener thread, binds each one to a TcpRemote and pushes that
 * remote back into its pool on disconnect. WebClient queues requests, posts the head of the queue
 * from Update, retries on selected error codes and dispatches decoded RMI ids to attached
 * receivers.
 */
namespace Api
{
	/// <summary>
	/// Holds two longs, and every ref property below returns a reference to one of them, so
	/// assigning through any alias writes Id or Value itself.
	/// </summary>
	public class Property
	{
		public long Id;

		public long Value;

		// The names the account rows' Clone (key, token) and MyMarshaller (m_Index, m_SerialNo; id, serial_no) give these two.
		public ref long key { get { return ref Id; } }
		public ref long m_Index { get { return ref Id; } }
		public ref long id { get { return ref Id; } }
		public ref long token { get { return ref Value; } }
		public ref long m_SerialNo { get { return ref Value; } }
		public ref long serial_no { get { return ref Value; } }
	}

	/// <summary>
	/// Keeps the attached senders and receivers; its static helpers define the packed layout, an
	/// outer crypto-type byte around an inner compression-flag byte plus payload.
	/// </summary>
	public abstract class RmiHostImpl : IRmiHost
	{
		public const int HeaderSize = 16;

		public static readonly ushort EndRmiId = 119;

		protected System.Collections.Generic.List<IRmiSend> m_SendList = new System.Collections.Generic.List<IRmiSend>();

		protected System.Collections.Generic.List<IRmiRecv> m_RecvList = new System.Collections.Generic.List<IRmiRecv>();

		public abstract Message Alloc();

		public abstract void Free(Message msg);

		public void AttachSend(IRmiSend send)
		{
			// Only senders get Host set, so a sender can route through this host; DetachSend
			// leaves Host as it was.
			send.Host = this;
			m_SendList.Add(send);
		}

		public void AttachRecv(IRmiRecv recv)
		{
			m_RecvList.Add(recv);
		}

		public void DetachSend(IRmiSend send)
		{
			m_SendList.Remove(send);
		}

		public void DetachRecv(IRmiRecv recv)
		{
			m_RecvList.Remove(recv);
		}

		public abstract void Send(IRmiContext context, Message msg);

		/// <summary>
		/// UnPacking must undo these steps in reverse order, decrypting first and then
		/// uncompressing.
		/// </summary>
		public static void Packing(ECryptoType cryptoType, string key, Message src, out Message dest)
		{
			Message message = new Message();
			PacketCompress(src, out message);
			PacketEncrypt(cryptoType, key, message, out dest);
		}

		public static void UnPacking(string key, Message src, out Message dest)
		{
			Message decrypted;
			PacketDecrypt(key, src, out decrypted);
			PacketUnCompress(decrypted, out dest);
		}

		/// <summary>
		/// Compression is tried only above 50 bytes and kept only if the compressed length plus 9
		/// is below the source size. For example, 200 bytes compressing to 150 gives 159 &lt; 200,
		/// so flag 1 is written with the compressed bytes; compressing to 195 gives 204, so flag 0
		/// and the raw bytes are written. Returns whether compressed data was written.
		/// </summary>
		public static bool PacketCompress(Message src, out Message dest)
		{
			dest = new Message();
			if (50 < src.DataSize)
			{
				byte[] compressed = ZlibWapper.Compress(src.GetData(), 0, src.DataSize);
				if (compressed.Length + 9 < src.DataSize)
				{
					dest.Write((byte)1);
					dest.Write(compressed);
					return true;
				}
			}
			dest.Write((byte)0);
			dest.Write(src.GetData(), 0, src.DataSize);
			return false;
		}

		/// <summary>
		/// Only flag 1 inflates; any other flag value passes the payload through as raw bytes.
		/// </summary>
		public static void PacketUnCompress(Message src, out Message dest)
		{
			byte compressedFlag = 0;
			src.Read(out compressedFlag);
			byte[] payload;
			src.Read(out payload);
			if (compressedFlag == 1)
			{
				byte[] uncompressed = ZlibWapper.Uncompress(payload, 0, payload.Length);
				dest = new Message(uncompressed);
				return;
			}
			dest = new Message(payload);
		}

		/// <summary>
		/// The type byte is always written first. A type matching none of the three cases leaves
		/// encrypted null, so the raw bytes follow it and false is returned.
		/// </summary>
		public static bool PacketEncrypt(ECryptoType cryptoType, string key, Message src, out Message dest)
		{
			byte[] encrypted = null;
			dest = new Message();
			switch (cryptoType)
			{
			case ECryptoType.Xor:
				encrypted = CryptoXTea.Encrypt(src.GetData(), 0, src.DataSize, CryptoXTea.MakeKey(key));
				break;
			case ECryptoType.Aes:
				encrypted = CryptoAes.Encrypt(src.GetData(), key, key);
				break;
			case ECryptoType.Rsa:
				encrypted = CryptoRsa.Encrypt(src.GetData(), key);
				break;
			}
			dest.Write((byte)cryptoType);
			if (encrypted != null)
			{
				dest.Write(encrypted);
				return true;
			}
			dest.Write(src.GetData(), src.DataSize);
			return false;
		}

		/// <summary>
		/// Mirrors PacketEncrypt: an unrecognised type byte or a null result wraps the payload
		/// unchanged and returns false, so dest is never null on return.
		/// </summary>
		public static bool PacketDecrypt(string key, Message src, out Message dest)
		{
			src.Read(out byte cryptoType);
			ECryptoType eCryptoType = (ECryptoType)cryptoType;
			src.Read(out byte[] payload);
			byte[] decrypted = null;
			dest = null;
			switch (eCryptoType)
			{
			case ECryptoType.Xor:
				decrypted = CryptoXTea.Decrypt(payload, payload.Length, CryptoXTea.MakeKey(key));
				break;
			case ECryptoType.Aes:
				decrypted = CryptoAes.Decrypt(payload, key, key);
				break;
			case ECryptoType.Rsa:
				decrypted = CryptoRsa.Decrypt(payload, key);
				break;
			}
			if (decrypted != null)
			{
				dest = new Message(decrypted);
				return true;
			}
			dest = new Message(payload);
			return false;
		}
	}

	public class TcpClient : TcpCore
	{
		private System.AsyncCallback m_ConnectCallback;

		private ITcpClinetEvetSink m_EventSink;

		public TcpClient(ITcpClinetEvetSink sink)
		{
			m_ConnectCallback = __ConnectCallback;
			m_EventSink = sink;
		}

		/// <summary>
		/// Only a Disconnected client starts a connect; the state is not changed here and becomes
		/// Connected only in __ConnectCallback.
		/// </summary>
		public bool Connect(string host, int port)
		{
			if (m_State != ETcpState.Disconnected)
			{
				return false;
			}
			m_Socket = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
			m_Socket.BeginConnect(host, port, m_ConnectCallback, m_Socket);
			return true;
		}

		public bool IsConnect()
		{
			if (m_State != ETcpState.Connected)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Starts the receive loop before marking the client Connected and notifying the sink. On a
		/// SocketException the error is recorded, OnConnect(false) is reported and the state is
		/// left as it was.
		/// </summary>
		private void __ConnectCallback(System.IAsyncResult result)
		{
			try
			{
				System.Net.Sockets.Socket socket = (System.Net.Sockets.Socket)result.AsyncState;
				socket.EndConnect(result);
				socket.BeginReceive(m_RecvBuffer.WriteSegment, System.Net.Sockets.SocketFlags.None, m_RecvCallback, socket);
				m_State = ETcpState.Connected;
				m_EventSink.OnConnect(true);
			}
			catch (System.Net.Sockets.SocketException ex)
			{
				m_SocketError = ex.SocketErrorCode;
				m_ErrorMessage = ex.Message;
				m_EventSink.OnConnect(false);
			}
		}

		protected override void _OnDisconnect()
		{
			m_EventSink.OnDisconnect();
		}

		/// <summary>
		/// Hands every frame queued so far to the sink on the receive callback's thread.
		/// </summary>
		protected override void _OnRecvEvent()
		{
			System.Collections.Generic.Queue<Message> pValue = MoveToRecvQueue();
			m_EventSink.OnProcess(pValue);
		}
	}

	/// <summary>
	/// The 2-byte length comes from BitConverter, so it uses the machine's byte order; it counts
	/// only the body bytes, as TcpCore.Send writes it.
	/// </summary>
	internal class TCPHeader
	{
		public static int Size = 2;

		public ushort Length;

		public void Write(System.IO.Stream stream)
		{
			stream.Write(System.BitConverter.GetBytes(Length), 0, 2);
		}

		/// <summary>
		/// Peeks rather than reads, so a partial frame stays buffered until a later receive
		/// completes it. For example, with 5 bytes readable and Length 4, 5 &lt; 2 + 4 returns
		/// false. A Length below Size also returns false without consuming anything, which ends the
		/// loop in __OnRecvProcess at that point. Only the header is consumed; the caller reads the
		/// body.
		/// </summary>
		public bool Read(CircularBufferStream buffer)
		{
			if (buffer.Readable < Size)
			{
				return false;
			}
			byte[] header = new byte[Size];
			buffer.Peek(header, 0, Size);
			Length = System.BitConverter.ToUInt16(header, 0);
			if (Length < Size)
			{
				return false;
			}
			if (buffer.Readable < Size + Length)
			{
				return false;
			}
			buffer.OnRead(Size);
			return true;
		}
	}

	/// <summary>
	/// Shared socket core: async callbacks move bytes between the socket and two 20480-byte
	/// circular buffers, while the send and receive queues are guarded by their own locks.
	/// </summary>
	public abstract class TcpCore
	{
		protected System.Net.Sockets.Socket m_Socket;

		protected ETcpState m_State;

		protected System.AsyncCallback m_DisconnectCallback;

		protected System.AsyncCallback m_RecvCallback;

		protected System.AsyncCallback m_SendCallback;

		protected System.Net.Sockets.SocketError m_SocketError;

		protected CircularBufferStream m_RecvBuffer = new CircularBufferStream(s_BufferSize);

		protected CircularBufferStream m_SendBuffer = new CircularBufferStream(s_BufferSize);

		protected System.Threading.ReaderWriterLockSlim m_SocketLock = new System.Threading.ReaderWriterLockSlim();

		protected System.Threading.ReaderWriterLockSlim m_SendQueueLock = new System.Threading.ReaderWriterLockSlim();

		protected System.Threading.ReaderWriterLockSlim m_RecvQueueLock = new System.Threading.ReaderWriterLockSlim();

		protected string m_ErrorMessage = string.Empty;

		protected System.Collections.Generic.Queue<Message> m_SendQueue = new System.Collections.Generic.Queue<Message>();

		protected System.Collections.Generic.Queue<Message> m_RecvQueue = new System.Collections.Generic.Queue<Message>();

		private static int s_BufferSize = 20480;

		public ETcpState State => m_State;

		public System.Net.Sockets.SocketError LastSocketError => m_SocketError;

		public string ErrorMessage => m_ErrorMessage;

		public TcpCore()
		{
			m_DisconnectCallback = __DisconnectCallback;
			m_SendCallback = __SendCallback;
			m_RecvCallback = __RecvCallback;
			m_State = ETcpState.Disconnected;
		}

		protected abstract void _OnDisconnect();

		protected abstract void _OnRecvEvent();

		/// <summary>
		/// On success the state becomes Disconnected before the subclass hook runs. On a
		/// SocketException the error is only recorded, the state stays Disconnecting and no hook is
		/// called.
		/// </summary>
		private void __DisconnectCallback(System.IAsyncResult result)
		{
			System.Net.Sockets.Socket socket = (System.Net.Sockets.Socket)result.AsyncState;
			try
			{
				socket.EndDisconnect(result);
				m_State = ETcpState.Disconnected;
				_OnDisconnect();
			}
			catch (System.Net.Sockets.SocketException ex)
			{
				m_SocketError = ex.SocketErrorCode;
				m_ErrorMessage = ex.Message;
			}
		}

		/// <summary>
		/// A failed send disconnects. Otherwise __OnSend releases the sent bytes and may append the
		/// next queued message, and sending continues while any bytes remain readable.
		/// </summary>
		private void __SendCallback(System.IAsyncResult result)
		{
			System.Net.Sockets.Socket socket = (System.Net.Sockets.Socket)result.AsyncState;
			System.Net.Sockets.SocketError pError = System.Net.Sockets.SocketError.Success;
			int sent = socket.EndSend(result, out pError);
			if (pError != System.Net.Sockets.SocketError.Success)
			{
				m_SocketError = pError;
				Disconnect();
				return;
			}
			__OnSend(sent);
			if (0 < m_SendBuffer.Readable)
			{
				socket.BeginSend(m_SendBuffer.ReadSegment, System.Net.Sockets.SocketFlags.None, m_SendCallback, socket);
			}
		}

		/// <summary>
		/// A positive count advances the buffer's write position, parses frames and re-arms the
		/// receive before notifying the subclass, so reading continues while the frames are
		/// handled. Zero bytes, which means the peer closed, or a socket error leads to Disconnect.
		/// </summary>
		private void __RecvCallback(System.IAsyncResult result)
		{
			System.Net.Sockets.Socket socket = (System.Net.Sockets.Socket)result.AsyncState;
			System.Net.Sockets.SocketError pError = System.Net.Sockets.SocketError.Success;
			int received = socket.EndReceive(result, out pError);
			if (0 < received)
			{
				m_RecvBuffer.OnWrite(received);
				__OnRecvProcess();
				socket.BeginReceive(m_RecvBuffer.WriteSegment, System.Net.Sockets.SocketFlags.None, m_RecvCallback, socket);
				_OnRecvEvent();
			}
			else
			{
				m_SocketError = pError;
				Disconnect();
			}
		}

		/// <summary>
		/// Frames are parsed into a local queue and appended under m_RecvQueueLock in a single
		/// pass, so the lock is not held while bytes are copied from the buffer. Data that arrives
		/// while the connection is not Connected stays in the buffer unparsed.
		/// </summary>
		private void __OnRecvProcess()
		{
			if (State != ETcpState.Connected)
			{
				return;
			}
			System.Collections.Generic.Queue<Message> queue = new System.Collections.Generic.Queue<Message>();
			while (true)
			{
				TCPHeader tCPHeader = new TCPHeader();
				if (!tCPHeader.Read(m_RecvBuffer))
				{
					break;
				}
				if (0 < tCPHeader.Length)
				{
					byte[] body = new byte[tCPHeader.Length];
					m_RecvBuffer.Read(body, 0, tCPHeader.Length);
					Message message = new Message(body);
					queue.Enqueue(message);
				}
			}
			if (0 >= queue.Count)
			{
				return;
			}
			using (new WriteLockSlim(m_RecvQueueLock))
			{
				foreach (Message message in queue)
				{
					m_RecvQueue.Enqueue(message);
				}
			}
		}

		private void __OnSend(int sentBytes)
		{
			// The queued message leaves the queue before it is written, so a send that completes at
			// once can't take it again; from the send callback it is written while the bytes just sent
			// still hold the buffer, so only the callback sends it.
			if (0 < m_SendQueue.Count && State == ETcpState.Connected && m_SendQueue.Peek().DataSize <= m_SendBuffer.WritableCount)
			{
				Message message;
				using (new WriteLockSlim(m_SendQueueLock))
				{
					message = m_SendQueue.Dequeue();
				}
				Send(message.GetData(), (ushort)message.DataSize);
			}
			// Send(Message) calls this with 0 when the buffer is idle, so only the queue step does
			// anything in that case.
			m_SendBuffer.OnRead(sentBytes);
		}

		/// <summary>
		/// The socket is taken and nulled under m_SocketLock, so a second call returns early. The
		/// state stays Disconnecting until __DisconnectCallback runs.
		/// </summary>
		public void Disconnect()
		{
			System.Net.Sockets.Socket socket;
			using (new WriteLockSlim(m_SocketLock))
			{
				socket = m_Socket;
				if (socket == null)
				{
					return;
				}
				m_Socket = null;
				m_State = ETcpState.Disconnecting;
			}
			socket.BeginDisconnect(true, m_DisconnectCallback, socket);
		}

		/// <summary>
		/// Once anything is queued, new messages go behind it to keep their order; otherwise a
		/// direct write is tried first. An empty buffer means no send callback is pending to drain
		/// the queue, so __OnSend(0) starts it. Returns false whenever the message was queued, even
		/// if it is written right afterwards.
		/// </summary>
		public bool Send(Message message)
		{
			if (0 < m_SendQueue.Count || !Send(message.GetData(), (ushort)message.DataSize))
			{
				using (new WriteLockSlim(m_SendQueueLock))
				{
					m_SendQueue.Enqueue(message);
				}
				if (0 == m_SendBuffer.Readable)
				{
					__OnSend(0);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Refuses the write when not Connected, when length exceeds the array, or when the buffer
		/// lacks room for the body.
		/// </summary>
		public bool Send(byte[] data, ushort length)
		{
			if (State != ETcpState.Connected)
			{
				return false;
			}
			if (data.Length < length)
			{
				return false;
			}
			if (m_SendBuffer.WritableCount < length)
			{
				return false;
			}
			// Captured before writing: only a send into an empty buffer starts BeginSend, because
			// otherwise an in-flight send callback will pick up the appended bytes.
			bool num = 0 == m_SendBuffer.Readable;
			new TCPHeader
			{
				Length = length
			}.Write(m_SendBuffer);
			m_SendBuffer.Write(data, 0, length);
			if (num)
			{
				try
				{
					m_Socket.BeginSend(m_SendBuffer.ReadSegment, System.Net.Sockets.SocketFlags.None, m_SendCallback, m_Socket);
				}
				catch (System.Net.Sockets.SocketException ex)
				{
					m_SocketError = ex.SocketErrorCode;
					m_ErrorMessage = ex.Message;
				}
			}
			return true;
		}

		/// <summary>
		/// Moves every queued frame out under the lock and returns an empty queue when none are
		/// waiting.
		/// </summary>
		public System.Collections.Generic.Queue<Message> MoveToRecvQueue()
		{
			System.Collections.Generic.Queue<Message> queue = new System.Collections.Generic.Queue<Message>();
			using (new WriteLockSlim(m_RecvQueueLock))
			{
				while (0 < m_RecvQueue.Count)
				{
					Message item = m_RecvQueue.Dequeue();
					queue.Enqueue(item);
				}
			}
			return queue;
		}
	}

	public class TcpRemote : TcpCore
	{
		private TcpServer m_Server;

		private System.Net.IPAddress m_Address;

		private int m_Id;

		private bool m_Processing;

		private System.Threading.ReaderWriterLockSlim m_ProcessLock = new System.Threading.ReaderWriterLockSlim();

		public int Id => m_Id;

		public string Address => m_Address.ToString();

		public TcpRemote()
		{
		}

		public void Init(int id, TcpServer server)
		{
			m_Id = id;
			m_Server = server;
		}

		/// <summary>
		/// Marks the connection Connected before starting the receive, since __OnRecvProcess
		/// ignores data otherwise.
		/// </summary>
		public void OnAccept(System.Net.Sockets.Socket socket)
		{
			m_Socket = socket;
			m_State = ETcpState.Connecting;
			m_Address = ((System.Net.IPEndPoint)m_Socket.RemoteEndPoint).Address;
			m_State = ETcpState.Connected;
			m_Socket.BeginReceive(m_RecvBuffer.WriteSegment, System.Net.Sockets.SocketFlags.None, m_RecvCallback, m_Socket);
		}

		/// <summary>
		/// Hands the remote back to its server, which unregisters and pools it.
		/// </summary>
		protected override void _OnDisconnect()
		{
			m_Server.FreeRemote(this);
		}

		/// <summary>
		/// The m_Processing flag, checked and set under m_ProcessLock, keeps at most one __Run work
		/// item per remote; receive events that arrive while it is set return early.
		/// </summary>
		protected override void _OnRecvEvent()
		{
			using (new WriteLockSlim(m_ProcessLock))
			{
				if (m_Processing)
				{
					return;
				}
				m_Processing = true;
			}
			System.Threading.ThreadPool.QueueUserWorkItem(delegate { __Run(); });
		}

		/// <summary>
		/// After the flag is cleared the queue is checked again, so frames whose receive event
		/// returned early are not left waiting.
		/// </summary>
		private void __Run()
		{
			System.Collections.Generic.Queue<Message> pQueue = MoveToRecvQueue();
			_OnProcess(pQueue);
			using (new WriteLockSlim(m_ProcessLock))
			{
				m_Processing = false;
			}
			if (0 < m_RecvQueue.Count)
			{
				_OnRecvEvent();
			}
		}

		/// <summary>
		/// Override point for handling frames; it runs on a thread-pool thread, one batch at a time
		/// per remote.
		/// </summary>
		protected virtual void _OnProcess(System.Collections.Generic.Queue<Message> queue)
		{
		}
	}

	public class TcpServer
	{
		private System.Net.Sockets.TcpListener m_Listener;

		private System.Threading.Thread m_ListenerThread;

		private bool m_Running;

		private int m_NextId;

		private System.Collections.Generic.Stack<TcpRemote> m_Pool = new System.Collections.Generic.Stack<TcpRemote>();

		private System.Collections.Generic.Dictionary<int, TcpRemote> m_Remotes = new System.Collections.Generic.Dictionary<int, TcpRemote>();

		private System.Threading.ReaderWriterLockSlim m_Lock = new System.Threading.ReaderWriterLockSlim();

		/// <summary>
		/// While running, any exception is rethrown wrapped. Once m_Running is false, a
		/// SocketException, such as AcceptSocket raises when Stop stops the listener, ends the
		/// thread quietly.
		/// </summary>
		private void __RunListener()
		{
			try
			{
				__Listener();
			}
			catch (System.Exception ex) when (m_Running)
			{
				throw new System.Exception("[__RunListener] " + ex.ToString());
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
		}

		/// <summary>
		/// Each accepted socket is bound, registered and passed to _OnAccept while m_Lock is held.
		/// </summary>
		private void __Listener()
		{
			m_Listener.Start();
			while (m_Running)
			{
				System.Net.Sockets.Socket socket = m_Listener.AcceptSocket();
				if (socket == null)
				{
					break;
				}
				using (new WriteLockSlim(m_Lock))
				{
					TcpRemote tcpRemote = __Pop();
					tcpRemote.OnAccept(socket);
					m_Remotes.Add(tcpRemote.Id, tcpRemote);
					_OnAccept(tcpRemote);
				}
			}
		}

		private int __NextRemoteID()
		{
			return m_NextId++;
		}

		/// <summary>
		/// Pops from the pool only when it holds more than one remote; otherwise it creates a
		/// remote with a fresh id. For example, a pool of 1 yields a new remote. Pooled remotes
		/// keep the ids they were given.
		/// </summary>
		private TcpRemote __Pop()
		{
			if (1 < m_Pool.Count)
			{
				return m_Pool.Pop();
			}
			TcpRemote tcpRemote = _New();
			tcpRemote.Init(__NextRemoteID(), this);
			return tcpRemote;
		}

		/// <summary>
		/// Rejects a capacity below 1. Any earlier listener is stopped before a new one opens on
		/// all interfaces at port and runs on its own thread.
		/// </summary>
		public void Start(int port, int initCapacity)
		{
			if (initCapacity < 1)
			{
				throw new System.ArgumentOutOfRangeException("[Start]", "pInitCapacity < 1");
			}
			for (int i = 0; i < initCapacity; i++)
			{
				TcpRemote tcpRemote = _New();
				tcpRemote.Init(__NextRemoteID(), this);
				m_Pool.Push(tcpRemote);
			}
			Stop();
			m_Running = true;
			m_Listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Any, port);
			m_ListenerThread = new System.Threading.Thread(__RunListener);
			m_ListenerThread.Start();
		}

		/// <summary>
		/// m_Running is cleared before the listener stops so the listener thread's exception is
		/// swallowed, and Join waits for that thread to end. Disconnects are asynchronous, so later
		/// FreeRemote calls find m_Remotes already cleared and return false.
		/// </summary>
		public void Stop()
		{
			if (m_Listener != null)
			{
				m_Running = false;
				m_Listener.Stop();
				m_ListenerThread.Join();
			}
			CloseAll();
			m_Pool.Clear();
			m_Remotes.Clear();
		}

		public void CloseAll()
		{
			using (new WriteLockSlim(m_Lock))
			{
				foreach (TcpRemote value in m_Remotes.Values)
				{
					value.Disconnect();
				}
			}
		}

		/// <summary>
		/// Pushes a remote into the pool only if it is still registered, so a remote is pooled at
		/// most once per registration.
		/// </summary>
		public bool FreeRemote(TcpRemote remote)
		{
			using (new WriteLockSlim(m_Lock))
			{
				if (m_Remotes.Remove(remote.Id))
				{
					m_Pool.Push(remote);
					_OnDisconnect(remote);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Reads m_Remotes without taking m_Lock.
		/// </summary>
		public TcpRemote Find(int id)
		{
			m_Remotes.TryGetValue(id, out TcpRemote value);
			return value;
		}

		/// <summary>
		/// Sends raw bytes to each remote; results are not checked, so a remote whose buffer lacks
		/// room simply misses the data.
		/// </summary>
		public void BroadCast(byte[] data, ushort length)
		{
			using (new WriteLockSlim(m_Lock))
			{
				foreach (TcpRemote value in m_Remotes.Values)
				{
					value.Send(data, length);
				}
			}
		}

		public void BroadCast(byte[] data, ushort length, int id)
		{
			TcpRemote tcpRemote = Find(id);
			if (tcpRemote != null)
			{
				tcpRemote.Send(data, length);
			}
		}

		public void BroadCast(byte[] data, ushort length, System.Collections.Generic.List<int> ids)
		{
			foreach (int item in ids)
			{
				BroadCast(data, length, item);
			}
		}

		/// <summary>
		/// excludeIds is scanned once per remote.
		/// </summary>
		public void BroadCastExclude(byte[] data, ushort length, System.Collections.Generic.List<int> excludeIds)
		{
			using (new WriteLockSlim(m_Lock))
			{
				foreach (TcpRemote value in m_Remotes.Values)
				{
					TcpRemote remote = value;
					if (!excludeIds.Exists((int id) => id == remote.Id))
					{
						remote.Send(data, length);
					}
				}
			}
		}

		protected virtual void _OnAccept(TcpRemote remote)
		{
		}

		protected virtual void _OnDisconnect(TcpRemote remote)
		{
		}

		protected virtual TcpRemote _New()
		{
			TcpRemote result = new TcpRemote();
			return result;
		}
	}

	public class RmiContextClient : IRmiContext, System.IDisposable
	{
		public Message Body;

		/// <summary>
		/// Each get returns a new empty Message and the setter discards its value; the response
		/// data lives in Body.
		/// </summary>
		public override Message m_Msg
		{
			get
			{
				return new Message();
			}
			set
			{
			}
		}

		public void Dispose()
		{
			Body = null;
			m_Exception = null;
		}
	}

	/// <summary>
	/// HTTP RMI client driven by Update. Requests are posted one at a time from the head of
	/// m_RequestQueue, while responses arrive through the sink callbacks and are handled on the
	/// next Update.
	/// </summary>
	public class WebClient : RmiHostImpl, IWebRequestHelperEventSink
	{
		private IRmiContext m_Context;

		private WebRequestHelper m_RequestHelper;

		private IWebClientEventSink m_EventSink;

		private int m_Id;

		private string m_Url;

		private int m_Sequence;

		private bool m_Sending;

		private int m_LastError;

		private ushort m_LastRmi;

		private int m_RetryCount;

		private System.Collections.Generic.Queue<RequestInfo> m_RequestQueue = new System.Collections.Generic.Queue<RequestInfo>();

		private System.Collections.Generic.Queue<RmiContextClient> m_ResponseQueue = new System.Collections.Generic.Queue<RmiContextClient>();

		private System.Collections.Generic.Queue<RmiContextClient> m_ProcessQueue = new System.Collections.Generic.Queue<RmiContextClient>();

		private bool m_Active = true;

		private System.DateTime m_LastUpdate = Singleton<SyncTime>.Instance.Now;

		private int m_MaxRetryCount = 5;

		private System.TimeSpan m_RetryInterval = System.TimeSpan.Zero;

		private System.TimeSpan m_RetryElapsed = System.TimeSpan.Zero;

		private System.Threading.ReaderWriterLockSlim m_ResponseLock = new System.Threading.ReaderWriterLockSlim();

		private CryptoInfo m_SendCrypto = new CryptoInfo();

		private string m_RecvKey = string.Empty;

		public int Sequence => m_Sequence;

		public IRmiContext Context => m_Context;

		public int Id => m_Id;

		public string Url
		{
			get
			{
				return m_Url;
			}
			set
			{
				m_Url = value;
			}
		}

		public WebClient()
		{
		}

		/// <summary>
		/// The parameter defaults, a 30-second interval and 1 retry, replace the field
		/// initialisers.
		/// </summary>
		public void Initialize(int id, IWebClientEventSink sink, int retryIntervalSeconds = 30, int maxRetryCount = 1)
		{
			m_Context = new RmiContextClient();
			m_Id = id;
			m_EventSink = sink;
			m_RequestHelper = new WebRequestHelper(this);
			m_RetryInterval = System.TimeSpan.FromSeconds(retryIntervalSeconds);
			m_MaxRetryCount = maxRetryCount;
			m_Sequence = 0;
			m_LastError = 0;
		}

		public void SetCryptoSend(ECryptoType cryptoType, string key)
		{
			m_SendCrypto.cryptoType = cryptoType;
			m_SendCrypto.key = key;
		}

		public void SetCryptoRecv(string key)
		{
			m_RecvKey = key;
		}

		public override Message Alloc()
		{
			return new Message();
		}

		public override void Free(Message msg)
		{
		}

		/// <summary>
		/// Only queues the packed request; it is posted on a later Update.
		/// </summary>
		public override void Send(IRmiContext context, Message msg)
		{
			Packing(m_SendCrypto.cryptoType, m_SendCrypto.key, msg, out Message packed);
			__Request(packed);
		}

		public void SetActive(bool active)
		{
			m_Active = active;
		}

		/// <summary>
		/// While the client is inactive, elapsed is forced to zero so the retry interval does not
		/// advance.
		/// </summary>
		public void Update()
		{
			System.DateTime now = Singleton<SyncTime>.Instance.Now;
			System.TimeSpan elapsed = now - m_LastUpdate;
			if (!m_Active)
			{
				elapsed = System.TimeSpan.Zero;
			}
			__ProcessRequest(elapsed);
			__ProcessResponse();
			m_LastUpdate = now;
		}

		public void Clear()
		{
			m_ProcessQueue.Clear();
			m_RequestQueue.Clear();
			m_ResponseQueue.Clear();
			m_Sending = false;
			m_Sequence = 0;
			m_RetryCount = 0;
			m_LastUpdate = Singleton<SyncTime>.Instance.Now;
			m_RetryElapsed = System.TimeSpan.Zero;
			m_LastError = 0;
			m_LastRmi = 0;
		}

		public int GetLastError()
		{
			return m_LastError;
		}

		public ushort GetLastRmi()
		{
			return m_LastRmi;
		}

		/// <summary>
		/// Subtracts the base that ToErrorInt adds. Codes 3 and 14 match the WebExceptionStatus
		/// values ReceiveFailure and Timeout, the same statuses __ProcessResponse leaves
		/// unreported. For example, 90000014 gives 14 and returns true, while 90000404 returns
		/// false.
		/// </summary>
		public bool IsRetryCode(int errorCode)
		{
			int code = errorCode - 90000000;
			if (code != 3)
			{
				return 14 == code;
			}
			return true;
		}

		private void __Request(string text)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
			__Request(new Message(bytes));
		}

		/// <summary>
		/// The sequence is appended after the packed body, outside what Packing covered, and the
		/// sink sees the value before it is incremented.
		/// </summary>
		private void __Request(Message message)
		{
			m_EventSink.OnSend(m_Sequence);
			message.Write(m_Sequence);
			m_Sequence++;
			RequestInfo requestInfo = new RequestInfo();
			requestInfo.mUrl = Url;
			requestInfo.mMessage = message;
			m_RequestQueue.Enqueue(requestInfo);
		}

		private void __ProcessRequest(System.TimeSpan elapsed)
		{
			if (!m_Sending)
			{
				__Send();
			}
			else
			{
				__RetrySend(elapsed);
			}
		}

		/// <summary>
		/// The head request is only peeked: it stays queued for retries until __OnSendComplete
		/// dequeues it. The ushort at offset 10 is recorded as m_LastRmi, and WriteOffset bytes are
		/// posted.
		/// </summary>
		private void __Send()
		{
			if (0 < m_RequestQueue.Count)
			{
				m_Sending = true;
				m_RetryElapsed = System.TimeSpan.Zero;
				RequestInfo requestInfo = m_RequestQueue.Peek();
				ushort num;
				requestInfo.mMessage.Peek(10, out num);
				m_LastRmi = num;
				m_RequestHelper.PostAsync(requestInfo.mUrl, requestInfo.mMessage.GetData(), 0, requestInfo.mMessage.WriteOffset);
			}
		}

		/// <summary>
		/// A retry needs a retry code, an elapsed interval and an unexceeded count. Clearing
		/// m_LastError afterwards stops further retries until a new error arrives. A timeout sets
		/// an error outside the retry codes, so retrying stops. With a maximum of 1, the first
		/// retry raises the count to 1 and proceeds, and the second raises it to 2 and times out.
		/// </summary>
		private bool __RetrySend(System.TimeSpan elapsed)
		{
			if (!IsRetryCode(m_LastError))
			{
				return false;
			}
			if (!__IsRetryInterval(elapsed))
			{
				return false;
			}
			if (!__IsRetryCount())
			{
				__OnRequestTimeout();
				return false;
			}
			__Send();
			if (m_EventSink != null)
			{
				m_EventSink.OnRetrySend(m_RetryCount, m_LastRmi);
			}
			m_LastError = 0;
			return true;
		}

		/// <summary>
		/// Accumulates time and resets once the interval is reached. For example, with 30 seconds
		/// and Updates every 10 seconds, the third call returns true.
		/// </summary>
		private bool __IsRetryInterval(System.TimeSpan elapsed)
		{
			m_RetryElapsed += elapsed;
			if (m_RetryElapsed < m_RetryInterval)
			{
				return false;
			}
			m_RetryElapsed = System.TimeSpan.Zero;
			return true;
		}

		private bool __IsRetryCount()
		{
			m_RetryCount++;
			if (m_MaxRetryCount < m_RetryCount)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Responses move to m_ProcessQueue under the lock and are handled outside it. An error
		/// entry records m_LastError and returns without completing the send, so retry logic can
		/// act on it, and any later entries wait for the next Update. The send completes only when
		/// every entry is processed.
		/// </summary>
		private void __ProcessResponse()
		{
			using (new WriteLockSlim(m_ResponseLock))
			{
				if (m_ResponseQueue.Count < 1)
				{
					return;
				}
				while (0 < m_ResponseQueue.Count)
				{
					RmiContextClient item = m_ResponseQueue.Dequeue();
					m_ProcessQueue.Enqueue(item);
				}
			}
			while (0 < m_ProcessQueue.Count)
			{
				RmiContextClient rmiContextClient = m_ProcessQueue.Dequeue();
				if (rmiContextClient.m_Exception != null)
				{
					m_LastError = ToErrorInt(rmiContextClient.m_Exception);
					if (rmiContextClient.m_Exception.Status != System.Net.WebExceptionStatus.ReceiveFailure && rmiContextClient.m_Exception.Status != System.Net.WebExceptionStatus.Timeout)
					{
						m_EventSink.OnError(m_LastError, rmiContextClient.m_Exception.ToString());
					}
					return;
				}
				__ProcessMessage(rmiContextClient);
			}
			__OnSendComplete();
		}

		private void __OnSendComplete()
		{
			if (m_Sending)
			{
				m_Sending = false;
				m_RequestQueue.Dequeue();
				m_RetryCount = 0;
			}
		}

		private void __OnRequestTimeout()
		{
			if (m_EventSink != null)
			{
				m_EventSink.OnTimeOut();
			}
			m_LastError = 20000002;
		}

		/// <summary>
		/// The body must exceed 16 bytes. The unpacked message is read as a series of ushort RMI
		/// ids: EndRmiId reads an int result and ends the loop, ids below it report an error and
		/// stop, and any other id is offered to every receiver, with processed true if any of them
		/// handled it.
		/// </summary>
		private void __ProcessMessage(RmiContextClient context)
		{
			Message data = context.Body;
			if (data.GetLength() <= 16)
			{
				m_LastError = 20000004;
				context.m_Exception = new System.Net.WebException($"Not Size : Recv_SIZE = {data.GetLength()}");
				m_LastError = ToErrorInt(context.m_Exception);
				m_EventSink.OnError(m_LastError, context.m_Exception.ToString());
				return;
			}
			data.Reset();
			Message message;
			UnPacking(m_RecvKey, data, out message);
			while (message.Peekable)
			{
				ushort pValue;
				if (!message.Read(out pValue))
				{
					throw new System.Exception("[ProcessMessage] Not RmiID Size = " + message.GetLength());
				}
				bool processed = false;
				int result = -1;
				if (EndRmiId == pValue)
				{
					message.Read(out result);
					m_EventSink.OnRecv(context, result, data.ToString());
					break;
				}
				if (pValue < EndRmiId)
				{
					m_LastError = 20000001;
					m_EventSink.OnError(m_LastError, "Packet_Over_Count");
					break;
				}
				foreach (IRmiRecv item in m_RecvList)
				{
					processed |= item.ProcessMessage(m_Context, pValue, message);
				}
				m_EventSink.OnProcesseMessage(processed, pValue);
			}
		}

		/// <summary>
		/// Returns null when the stream can't be read; otherwise the whole body is copied into
		/// Body.
		/// </summary>
		private static RmiContextClient __CreateContext(System.Net.HttpWebResponse response)
		{
			using (System.IO.Stream stream = response.GetResponseStream())
			{
				if (!stream.CanRead)
				{
					return null;
				}
				RmiContextClient rmiContextClient = new RmiContextClient();
				rmiContextClient.m_URL = response.ResponseUri.OriginalString;
				rmiContextClient.Body = new Message(stream);
				rmiContextClient.m_Exception = null;
				rmiContextClient.m_SendTime = Singleton<SyncTime>.Instance.Now;
				return rmiContextClient;
			}
		}

		/// <summary>
		/// Uses the HTTP status when a response exists, otherwise the WebExceptionStatus, plus
		/// 90000000; for example, a 404 gives 90000404.
		/// </summary>
		public static int ToErrorInt(System.Net.WebException exception)
		{
			System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)exception.Response;
			if (httpWebResponse != null)
			{
				return 90000000 + (int)httpWebResponse.StatusCode;
			}
			return 90000000 + (int)exception.Status;
		}

		/// <summary>
		/// These sink callbacks only enqueue under m_ResponseLock. A null context from an
		/// unreadable stream is dropped, so nothing enqueues a response for that request.
		/// </summary>
		public void OnResponse(System.Net.HttpWebResponse response)
		{
			RmiContextClient rmiContextClient = __CreateContext(response);
			if (rmiContextClient != null)
			{
				using (new WriteLockSlim(m_ResponseLock))
				{
					m_ResponseQueue.Enqueue(rmiContextClient);
				}
			}
		}

		public void OnWebException(System.Net.HttpWebRequest request, System.Net.WebException exception)
		{
			RmiContextClient rmiContextClient = new RmiContextClient();
			rmiContextClient.m_URL = request.RequestUri.OriginalString;
			rmiContextClient.m_Exception = exception;
			using (new WriteLockSlim(m_ResponseLock))
			{
				m_ResponseQueue.Enqueue(rmiContextClient);
			}
		}

		public void OnException(System.Exception exception)
		{
			Util.Assert(false, "WebClient : [Exception]" + exception);
			RmiContextClient rmiContextClient = new RmiContextClient();
			// Wrapping the exception in a WebException lets __ProcessResponse treat it like any
			// other failed request.
			rmiContextClient.m_Exception = new System.Net.WebException(exception.Message, exception);
			using (new WriteLockSlim(m_ResponseLock))
			{
				m_ResponseQueue.Enqueue(rmiContextClient);
			}
		}
	}
}
