// The game server stand-in: command-line start. Usage: GameServer [port] (default 8080).
using System;

namespace StandInServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = GameServer.DefaultPort;
			if (args.Length > 0 && !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: GameServer [port]");
				return 2;
			}
			GameServer server = new GameServer();
			server.Start(port);
			Console.WriteLine("Game server stand-in listening on " + server.Url + " (Ctrl+C stops it)");
			System.Threading.ManualResetEvent stop = new System.Threading.ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
			stop.WaitOne();
			server.Stop();
			return 0;
		}
	}
}
