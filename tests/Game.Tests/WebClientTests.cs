/*
 * Drives Api.WebClient against an in-process HttpListener that unpacks each request, reads its
 * sequence number and answers with a packed reply. Send writes a request under RMI id 150. Pump
 * calls Update until the receiver, the error list or the timeout count shows a result. The tests
 * cover a round trip for each crypto type, malformed replies, an HTTP error status, a reported
 * exception and one retry after a timeout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Api;
using WebClient = Api.WebClient;
using Xunit;

public class WebClientTests
{
	class Sink : IWebClientEventSink
	{
		public List<int> Errors = new List<int>();
		public int RecvSeq = -1, Retries, TimeOuts;
		public bool OnSend(int pSeqNumber) { return true; }
		public void OnRetrySend(int pTryCount, ushort pRmiID) { Retries = pTryCount; }
		public void OnProcesseMessage(bool pIsProcess, ushort pRmiID) { }
		public void OnRecv(RmiContextClient pRmiContextClient, int pSeqNumber, string pRecvJson) { RecvSeq = pSeqNumber; }
		public void OnError(int pError, string pErrorString) { Errors.Add(pError); }
		public void OnTimeOut() { TimeOuts++; }
	}

	class Recv : IRmiRecv
	{
		public string Text;
		public ushort GetFirstRmiID() { return 200; }
		public ushort GetLastRmiID() { return 200; }
		public bool ProcessMessage(IRmiContext pContext, ushort pRmiID, Message pReqMessage)
		{
			if (pRmiID != 200) return false;
			return Marshaller.Read(pReqMessage, out Text);
		}
	}

	/// <summary>
	/// The reply holds the optional RMI id and text, then EndRmiId and the echoed sequence number.
	/// It is packed with the given type and key, and only the first DataSize bytes of the buffer
	/// are returned. With null text only EndRmiId and seq are written.
	/// </summary>
	static byte[] Reply(ECryptoType type, string key, ushort id, string text, int seq)
	{
		Message raw = new Message();
		if (text != null)
		{
			Marshaller.Write(raw, id);
			Marshaller.Write(raw, text);
		}
		Marshaller.Write(raw, RmiHostImpl.EndRmiId);
		Marshaller.Write(raw, seq);
		RmiHostImpl.Packing(type, key, raw, out Message packed);
		return packed.GetData().AsSpan(0, packed.DataSize).ToArray();
	}

	// Serves each request with answer(requestBody, response); returns the url.
	static HttpListener Listen(Action<byte[], HttpListenerResponse> answer, out string url)
	{
		var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		var listener = new HttpListener();
		url = $"http://127.0.0.1:{port}/";
		listener.Prefixes.Add(url);
		listener.Start();
		// Serves requests one at a time on a background task; once the listener is disposed,
		// GetContext throws and the loop returns.
		Task.Run(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); } catch { return; }
				var body = new MemoryStream();
				ctx.Request.InputStream.CopyTo(body);
				answer(body.ToArray(), ctx.Response);
			}
		});
		return listener;
	}

	static void Write(HttpListenerResponse response, byte[] data)
	{
		response.OutputStream.Write(data, 0, data.Length);
		response.Close();
	}

	static (WebClient, Sink, Recv) Client(string url)
	{
		var client = new WebClient();
		var sink = new Sink();
		var recv = new Recv();
		client.Initialize(1, sink, 0, 1);
		client.Url = url;
		client.AttachRecv(recv);
		return (client, sink, recv);
	}

	static void Pump(WebClient client, Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			client.Update();
			Thread.Sleep(10);
		}
	}

	[Theory]
	[InlineData(ECryptoType.None)]
	[InlineData(ECryptoType.Xor)]
	[InlineData(ECryptoType.Aes)]
	[InlineData(ECryptoType.Rsa)]
	public void PackedReplyReachesReceiver(ECryptoType type)
	{
		// For Rsa the client packs with the public key and the server unpacks with the private
		// one. The reply is packed with the public key, so the client's private recvKey opens it.
		// Other types share one key.
		string sendKey = "key of the test", recvKey = sendKey;
		if (type == ECryptoType.Rsa)
		{
			using RSA rsa = RSA.Create(1024);
			sendKey = rsa.ToXmlString(false);
			recvKey = rsa.ToXmlString(true);
		}
		// 26 characters repeated 200 times gives 5,200. With None the test expects the packed
		// request body to be shorter than that.
		string text = string.Concat(System.Linq.Enumerable.Repeat("a card, a deck, a battle; ", 200));
		string got = null;
		int wireSize = 0;
		using var listener = Listen((body, response) =>
		{
			wireSize = body.Length;
			var request = new Message(body);
			RmiHostImpl.UnPacking(recvKey, request, out Message raw);
			request.Read(out int seq);
			Marshaller.Read(raw, out ushort id);
			Marshaller.Read(raw, out got);
			Write(response, Reply(type, sendKey, 200, got.ToUpperInvariant(), seq));
		}, out string url);
		var (client, sink, recv) = Client(url);
		client.SetCryptoSend(type, sendKey);
		client.SetCryptoRecv(recvKey);
		Send(client, text);
		Pump(client, () => recv.Text != null);

		Assert.Equal(text, got);
		Assert.Equal(text.ToUpperInvariant(), recv.Text);
		// The first request from a new client carries sequence 0.
		Assert.Equal(0, sink.RecvSeq);
		Assert.Empty(sink.Errors);
		if (type == ECryptoType.None) Assert.True(wireSize < text.Length);
	}

	static void Send(WebClient client, string text)
	{
		// Id 150 goes before the text; the server reads it and replies under id 200, the only id
		// Recv accepts.
		Message msg = client.Context.Message;
		Marshaller.Write(msg, (ushort)150);
		Marshaller.Write(msg, text);
		client.Send(client.Context, msg);
	}

	// Serves each request as answer(n, seq, response), n counting from 0; returns what the client saw.
	static (WebClient, Sink, Recv) Exchange(Action<int, int, HttpListenerResponse> answer, Action<WebClient> afterSend = null)
	{
		int n = 0;
		// n counts requests, so a retry can get a different answer. The listener is disposed when
		// Exchange returns, after Pump.
		using var listener = Listen((body, response) =>
		{
			var request = new Message(body);
			RmiHostImpl.UnPacking("", request, out Message raw);
			request.Read(out int seq);
			answer(n++, seq, response);
		}, out string url);
		var (client, sink, recv) = Client(url);
		Send(client, "hello");
		afterSend?.Invoke(client);
		Pump(client, () => recv.Text != null || sink.Errors.Count > 0 || sink.TimeOuts > 0);
		return (client, sink, recv);
	}

	[Fact]
	public void ReplyOf16BytesIsRefused()
	{
		// This reply carries only EndRmiId and seq, so the client must report one error and leave
		// RecvSeq at -1.
		var (client, sink, recv) = Exchange((n, seq, r) => Write(r, Reply(ECryptoType.None, "", 0, null, seq)));
		Assert.Single(sink.Errors);
		Assert.Equal(-1, sink.RecvSeq);
		Assert.Null(recv.Text);
	}

	[Fact]
	public void RmiIdUnderEndRmiIdIsAnError()
	{
		var (client, sink, recv) = Exchange((n, seq, r) => Write(r, Reply(ECryptoType.None, "", 100, "x", seq)));
		Assert.Equal(new[] { (int)Api.EErrorCode.Rmi_End }, sink.Errors);
		Assert.Null(recv.Text);
	}

	[Fact]
	public void HttpErrorStatusIsReported()
	{
		// Status 500 is reported as 90000000 plus the status, 90000500.
		var (client, sink, recv) = Exchange((n, seq, r) => { r.StatusCode = 500; r.Close(); });
		Assert.Equal(new[] { 90000500 }, sink.Errors);
		Assert.Equal(90000500, client.GetLastError());
	}

	[Fact]
	public void AnExceptionBesideTheWebIsReported()
	{
		// What WebRequestHelper reports when reading the reply fails with another exception.
		var (client, sink, recv) = Exchange((n, seq, r) => { }, c => { c.Update(); c.OnException(new IOException("stream cut")); });
		// The listener never answers, so the only error is the one from the OnException call:
		// 90000000 plus UnknownError.
		Assert.Equal(new[] { 90000000 + (int)WebExceptionStatus.UnknownError }, sink.Errors);
		Assert.Null(recv.Text);
	}

	[Fact]
	public void TimeoutIsRetriedOnce()
	{
		// The first request (n 0) gets no answer. OnWebException with Timeout makes the client
		// retry once, and the second request is answered with "again".
		var (client, sink, recv) = Exchange((n, seq, r) => { if (n > 0) Write(r, Reply(ECryptoType.None, "", 200, "again", seq)); }, c =>
		{
			c.Update();
			// What WebRequestHelper reports when no answer comes within its 20 s wait.
			c.OnWebException(WebRequest.CreateHttp(c.Url), new WebException("Connect Fail", WebExceptionStatus.Timeout));
		});
		Assert.Equal(1, sink.Retries);
		Assert.Equal("again", recv.Text);
		Assert.Empty(sink.Errors);
	}
}
