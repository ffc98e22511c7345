/*
 * Runs the Api TCP client and server over loopback against an echo server whose remotes answer
 * each text with the text plus " pong". Each test starts the server on a free port, connects,
 * swaps framed messages and checks the replies. It then closes the client side and waits for the
 * server's disconnect callback before stopping it. The second test writes a length-prefixed frame
 * from a raw socket in two pieces.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Api;
using Xunit;

public class TcpTests
{
	class EchoRemote : TcpRemote
	{
		/// <summary>
		/// Sends one reply per message in the batch, in queue order, so "ping" comes back as "ping
		/// pong".
		/// </summary>
		protected override void _OnProcess(Queue<Message> queue)
		{
			foreach (Message message in queue)
			{
				Marshaller.Read(message, out string text);
				Message reply = new Message();
				Marshaller.Write(reply, text + " pong");
				Send(reply);
			}
		}
	}

	class EchoServer : TcpServer
	{
		/// <summary>
		/// Set by the server's disconnect callback, so a test can wait until the remote is released
		/// before calling Stop.
		/// </summary>
		public ManualResetEventSlim Freed = new ManualResetEventSlim();
		protected override TcpRemote _New() { return new EchoRemote(); }
		protected override void _OnDisconnect(TcpRemote remote) { Freed.Set(); }
	}

	class Sink : ITcpClinetEvetSink
	{
		public ManualResetEventSlim Connected = new ManualResetEventSlim();
		public ConcurrentQueue<Message> Messages = new ConcurrentQueue<Message>();
		/// <summary>
		/// Sets the event whether or not the attempt connected, so Connect's wait also ends on a
		/// failure and the loop checks IsConnect itself.
		/// </summary>
		public void OnConnect(bool pIsConnect) { Connected.Set(); }
		public void OnProcess(Queue<Message> pRecvList)
		{
			foreach (Message message in pRecvList) Messages.Enqueue(message);
		}
		public void OnDisconnect() { }
	}

	/// <summary>
	/// Binding port 0 makes the OS pick an unused loopback port, which is then released for the
	/// server.
	/// </summary>
	static int FreePort()
	{
		var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	static void Connect(Api.TcpClient client, Sink sink, int port)
	{
		// The server's listener starts on its own thread, so the first attempts may be refused.
		for (int i = 0; i < 50 && !client.IsConnect(); i++)
		{
			// Reset before each attempt so the wait below sees this attempt's callback, not an
			// earlier one.
			sink.Connected.Reset();
			client.Connect("127.0.0.1", port);
			sink.Connected.Wait(1000);
			if (!client.IsConnect()) Thread.Sleep(20);
		}
		Assert.True(client.IsConnect());
	}

	static Message Text(string text)
	{
		Message message = new Message();
		Marshaller.Write(message, text);
		return message;
	}

	static string Reply(Sink sink)
	{
		Assert.True(SpinWait.SpinUntil(() => !sink.Messages.IsEmpty, 20000));
		Assert.True(sink.Messages.TryDequeue(out Message reply));
		Marshaller.Read(reply, out string text);
		return text;
	}

	[Fact]
	public void ClientAndServerExchangeOnLoopback()
	{
		int port = FreePort();
		var server = new EchoServer();
		server.Start(port, 1);
		var sink = new Sink();
		var client = new Api.TcpClient(sink);
		// A message sent before the connection waits in the send queue, and goes before a later one.
		Assert.False(client.Send(Text("first")));
		Connect(client, sink, port);

		Assert.False(client.Send(Text("ping")));
		Assert.Equal("first pong", Reply(sink));
		Assert.Equal("ping pong", Reply(sink));
		Assert.True(client.Send(Text("again")));
		Assert.Equal("again pong", Reply(sink));

		// CloseAll can't disconnect a live remote (its callback re-enters the server lock), so the client closes first.
		client.Disconnect();
		Assert.True(server.Freed.Wait(20000));
		server.Stop();
	}

	[Fact]
	public void AFrameSplitAcrossTwoReceivesIsReadWhole()
	{
		int port = FreePort();
		var server = new EchoServer();
		server.Start(port, 1);
		var socket = new System.Net.Sockets.TcpClient();
		for (int i = 0; i < 50 && !socket.Connected; i++)
		{
			try { socket.Connect(IPAddress.Loopback, port); } catch (System.Net.Sockets.SocketException) { Thread.Sleep(20); }
		}
		socket.ReceiveTimeout = 20000;
		var stream = socket.GetStream();
		Message message = Text("ping");
		// The frame is a 2-byte length (DataSize) followed by that many data bytes. The first
		// write holds the length and only 2 body bytes, and the pause keeps the rest out of the
		// same receive.
		var frame = new List<byte>(System.BitConverter.GetBytes((ushort)message.DataSize));
		frame.AddRange(System.Linq.Enumerable.Take(message.GetData(), message.DataSize));
		stream.Write(frame.ToArray(), 0, 4);
		Thread.Sleep(300);
		stream.Write(frame.ToArray(), 4, frame.Count - 4);

		// The reply uses the same framing: the 2-byte length first, then exactly that many body
		// bytes.
		byte[] header = new byte[2];
		stream.ReadExactly(header, 0, 2);
		byte[] body = new byte[System.BitConverter.ToUInt16(header, 0)];
		stream.ReadExactly(body, 0, body.Length);
		Marshaller.Read(new Message(body), out string text);
		Assert.Equal("ping pong", text);
		socket.Close();
		Assert.True(server.Freed.Wait(20000));
		server.Stop();
	}
}
