using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Api;
using Xunit;

public class TcpTests
{
	/// <summary>
	/// Answers each message with its text plus " pong".
	/// </summary>
	class EchoRemote : TcpRemote
	{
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
		public ManualResetEventSlim Freed = new ManualResetEventSlim();
		protected override TcpRemote _New() { return new EchoRemote(); }
		protected override void _OnDisconnect(TcpRemote remote) { Freed.Set(); }
	}

	class Sink : ITcpClinetEvetSink
	{
		public ManualResetEventSlim Connected = new ManualResetEventSlim(), Received = new ManualResetEventSlim();
		public ConcurrentQueue<Message> Messages = new ConcurrentQueue<Message>();
		public void OnConnect(bool pIsConnect) { Connected.Set(); }
		public void OnProcess(Queue<Message> pRecvList)
		{
			foreach (Message message in pRecvList) Messages.Enqueue(message);
			// Set only when a message has arrived, so an empty batch does not wake the test.
			if (!Messages.IsEmpty) Received.Set();
		}
		public void OnDisconnect() { }
	}

	[Fact]
	public void ClientAndServerExchangeOnLoopback()
	{
		// Port 0 gets a free port from the system. The probe is stopped so the server can bind
		// that port.
		var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		var server = new EchoServer();
		server.Start(port, 1);
		var sink = new Sink();
		var client = new Api.TcpClient(sink);
		// The server's listener starts on its own thread, so the first attempts may be refused.
		for (int i = 0; i < 50 && !client.IsConnect(); i++)
		{
			// OnConnect fires on failure too, so each attempt waits on its own callback for at
			// most 1 s.
			sink.Connected.Reset();
			client.Connect("127.0.0.1", port);
			sink.Connected.Wait(1000);
			if (!client.IsConnect()) Thread.Sleep(20);
		}
		Assert.True(client.IsConnect());

		Message message = new Message();
		Marshaller.Write(message, "ping");
		Assert.True(client.Send(message));
		Assert.True(sink.Received.Wait(20000));
		Assert.True(sink.Messages.TryDequeue(out Message reply));
		Marshaller.Read(reply, out string text);
		Assert.Equal("ping pong", text);

		// CloseAll can't disconnect a live remote (its callback re-enters the server lock), so the client closes first.
		client.Disconnect();
		// Waits for the server to drop the remote before stopping it.
		Assert.True(server.Freed.Wait(20000));
		server.Stop();
	}
}
