// The game server stand-in: HTTP on 127.0.0.1. POST bodies are RMI requests (the game's wire format), GET serves files from www/.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Api;

namespace StandInServer
{
	/// <summary>
	/// Start(port) listens on http://127.0.0.1:port/ (0 picks a free port); Stop() ends it. Login and design
	/// requests go to Url, ResLogin hands out GameUrl, the status file is Url + "ServerStatus.txt", the
	/// patch root is Url + "patch" (Patch appends "/Android/").
	/// </summary>
	public class GameServer
	{
		public const int DefaultPort = 8080;

		private readonly object m_lock = new object();
		private HttpListener m_listener;
		private Thread m_thread;
		private ServerHost m_host;

		public string DataDir { get; private set; }
		public string WwwDir { get; private set; }
		public int Port { get; private set; }
		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
		public string GameUrl { get { return Url + "game"; } }
		public ServerState State { get; private set; }

		/// <summary>baseDir holds Data/ and www/; by default the folder of this assembly.</summary>
		public GameServer(string baseDir = null)
		{
			baseDir = baseDir ?? Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
			DataDir = Path.Combine(baseDir, "Data");
			WwwDir = Path.Combine(baseDir, "www");
		}

		public void Start(int port = 0)
		{
			if (port == 0)
			{
				System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			DesignData design = new DesignData(DataDir);
			State = new ServerState(design);
			m_host = new ServerHost(this, design, State);
			m_listener = new HttpListener();
			m_listener.Prefixes.Add(Url);
			m_listener.Start();
			m_thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			m_thread.Start();
		}

		public void Stop()
		{
			if (m_listener == null)
			{
				return;
			}
			m_listener.Close();
			m_listener = null;
			m_thread.Join(2000);
		}

		private void Loop()
		{
			HttpListener listener = m_listener;
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					lock (m_lock)
					{
						Handle(context);
					}
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("GameServer: " + e);
					try { context.Response.StatusCode = 500; context.Response.Close(); } catch (Exception) { }
				}
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			byte[] reply = null;
			if (context.Request.HttpMethod == "POST")
			{
				MemoryStream body = new MemoryStream();
				context.Request.InputStream.CopyTo(body);
				reply = m_host.Process(body.ToArray());
				response.ContentType = "application/octet-stream";
			}
			else
			{
				string path = Path.GetFullPath(Path.Combine(WwwDir, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
				if (path.StartsWith(Path.GetFullPath(WwwDir) + Path.DirectorySeparatorChar) && File.Exists(path))
				{
					reply = File.ReadAllBytes(path);
				}
			}
			if (reply == null)
			{
				response.StatusCode = 404;
				response.Close();
				return;
			}
			response.ContentLength64 = reply.Length;
			response.OutputStream.Write(reply, 0, reply.Length);
			response.Close();
		}
	}
}
