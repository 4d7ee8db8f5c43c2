using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Lines printed by a process or received by an IRC client; waits look only at the lines that
	/// came after the last Reset.
	/// </summary>
	public class Lines
	{
		private readonly List<string> All = new List<string>();
		private int Start;

		public void Add(string Line)
		{
			lock (All)
			{
				All.Add(Line);
				Monitor.PulseAll(All);
			}
		}

		public void Reset()
		{
			lock (All)
				Start = All.Count;
		}

		public static string Plain(string Line)
		{
			return Regex.Replace(Line, "\x03[0-9]{0,2}|[\x02\x0F\x1F]", "");
		}

		public List<string> Seen(string Text)
		{
			lock (All)
				return All.Skip(Start).Where(L => L.Contains(Text) || Plain(L).Contains(Text)).ToList();
		}

		public string WaitFor(string Text, int Seconds = 20)
		{
			DateTime End = DateTime.Now.AddSeconds(Seconds);
			lock (All)
			{
				while (Seen(Text).Count == 0)
				{
					Assert.True(DateTime.Now < End, "Not seen: " + Text + "\n" + string.Join("\n", All.Skip(Start)));
					Monitor.Wait(All, 500);
				}
				return Seen(Text)[0];
			}
		}
	}

	/// <summary>
	/// A plain IRC user for the tests, answering PING and keeping every line it receives.
	/// </summary>
	public class IrcUserClient : IDisposable
	{
		public readonly Lines Lines = new Lines();
		private readonly TcpClient Client;
		private readonly StreamWriter Writer;

		public IrcUserClient(string Nick, int Port)
		{
			Client = new TcpClient("127.0.0.1", Port);
			StreamReader Reader = new StreamReader(Client.GetStream());
			Writer = new StreamWriter(Client.GetStream()) { NewLine = "\r\n", AutoFlush = true };
			new Thread(() =>
			{
				try
				{
					string Line;
					while ((Line = Reader.ReadLine()) != null)
					{
						if (Line.StartsWith("PING"))
							Send("PONG" + Line.Substring(4));
						Lines.Add(Line);
					}
				}
				catch (IOException) { }
			}) { IsBackground = true }.Start();
			Send("NICK " + Nick);
			Send("USER " + Nick + " 0 * :" + Nick);
			Lines.WaitFor(" 001 ");
		}

		public void Send(string Line)
		{
			lock (Writer)
				Writer.WriteLine(Line);
		}

		public void Dispose()
		{
			Client.Close();
		}
	}

	/// <summary>
	/// Runs the bot as its users do: ngircd and the game server stand-in on free loopback ports,
	/// the bot from bin/ on a config pointing at them, and "admin1", an IRC user who made both
	/// channels (so is their operator) and keyed the admin channel with "adminkey".
	/// </summary>
	public class BotHarness : IDisposable
	{
		public static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"));
		public static readonly string Root = Path.GetDirectoryName(Bin);

		public readonly string Dir = Path.Combine(Path.GetTempPath(), "bot-" + Guid.NewGuid().ToString("N"));
		public readonly int IrcPort = FreePort(), GamePort = FreePort();
		public readonly Lines GameOut = new Lines(), BotOut = new Lines();
		public IrcUserClient Irc;
		public Process Game, Bot;
		private readonly List<Process> Processes = new List<Process>();
		private readonly List<IDisposable> Clients = new List<IDisposable>();

		public BotHarness() : this(true)
		{
		}

		public BotHarness(bool StartTheBot)
		{
			Directory.CreateDirectory(Dir);
			File.WriteAllText(Path.Combine(Dir, "ngircd.conf"), File.ReadAllText(Path.Combine(Root, "stubs", "ngircd.conf"))
				.Replace("Ports = 6667", "Ports = " + IrcPort).Replace("/tmp/ngircd-bot.pid", Path.Combine(Dir, "ngircd.pid")) +
				"[Operator]\n\tName = tester\n\tPassword = tester\n");
			Start("ngircd", "-n -f " + Path.Combine(Dir, "ngircd.conf"), new Lines());
			WaitForPort(IrcPort);
			StartGame();
			Irc = User("admin1");
			Irc.Send("JOIN #admin");
			Irc.Send("MODE #admin +k adminkey");
			Irc.Send("JOIN #public");
			Irc.Lines.WaitFor("JOIN :#public");
			if (StartTheBot)
				StartBot(Config("bot.cfg"));
		}

		public static int FreePort()
		{
			TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
			Listener.Start();
			int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
			Listener.Stop();
			return Port;
		}

		private static void WaitForPort(int Port)
		{
			for (int i = 0; ; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", Port).Close();
					return;
				}
				catch (SocketException)
				{
					Assert.True(i < 100, "Nothing listens on port " + Port);
					Thread.Sleep(100);
				}
			}
		}

		public Process Start(string File, string Arguments, Lines Out, string WorkDir = null)
		{
			ProcessStartInfo Info = new ProcessStartInfo(File, Arguments)
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
				RedirectStandardError = true, WorkingDirectory = WorkDir ?? Bin
			};
			Info.EnvironmentVariables["MONO_IOMAP"] = "all";
			Process P = Process.Start(Info);
			P.OutputDataReceived += (S, E) => { if (E.Data != null) Out.Add(E.Data); };
			P.ErrorDataReceived += (S, E) => { if (E.Data != null) Out.Add(E.Data); };
			P.BeginOutputReadLine();
			P.BeginErrorReadLine();
			lock (Processes)
				Processes.Add(P);
			return P;
		}

		public void StartGame()
		{
			Game = Start("mono", Path.Combine(Bin, "GameServer.exe") + " " + GamePort + " secret", GameOut);
			WaitForPort(GamePort);
		}

		/// <summary>
		/// Writes sample.cfg with this harness's ports, the admin channel key, a Perform line, and
		/// the changes given as "Name=Value".
		/// </summary>
		public string Config(string Name, params string[] Changes)
		{
			Dictionary<string, string> Values = new Dictionary<string, string>
			{
				{ "IRCPort", IrcPort.ToString() }, { "ServerPort", GamePort.ToString() }, { "AdminChanPass", "adminkey" },
				{ "Perform", "/PRIVMSG admin1 :performed" }
			};
			foreach (string Change in Changes)
				Values[Change.Split('=')[0]] = Change.Substring(Change.IndexOf('=') + 1);
			string FilePath = Path.Combine(Dir, Name);
			File.WriteAllLines(FilePath, File.ReadAllLines(Path.Combine(Root, "sample.cfg")).Select(Line =>
			{
				string[] Fields = Line.Split('\x2');
				if (Fields.Length == 3 && Values.ContainsKey(Fields[1]))
					Fields[2] = Values[Fields[1]];
				return string.Join("\x2", Fields);
			}));
			return FilePath;
		}

		/// <summary>
		/// Starts the bot and waits until it has joined, logged in and answers commands.
		/// </summary>
		public void StartBot(string ConfigFile)
		{
			Reset();
			Bot = Start("mono", "BFBC2Bot.exe " + ConfigFile, BotOut);
			Irc.Lines.WaitFor("JOIN :#public");
			Irc.Lines.WaitFor("JOIN :#admin");
			Say("#public", "!help");
			Irc.Lines.WaitFor("[Help] Available commands");
			Reset();
		}

		/// <summary>
		/// Starts the bot from a shell in a terminal, as the config editor offer reads a key from one.
		/// </summary>
		public void StartBotInTerminal(string ConfigFile)
		{
			Bot = Start("script", "-qfc \"mono BFBC2Bot.exe " + ConfigFile + "; sleep 60\" /dev/null", BotOut);
		}

		public IrcUserClient User(string Nick)
		{
			IrcUserClient Client = new IrcUserClient(Nick, IrcPort);
			lock (Clients)
				Clients.Add(Client);
			return Client;
		}

		public void Type(string Line)
		{
			Game.StandardInput.WriteLine(Line);
		}

		public void Say(string Channel, string Text)
		{
			Irc.Send("PRIVMSG " + Channel + " :" + Text);
		}

		public void Reset()
		{
			Irc.Lines.Reset();
			GameOut.Reset();
			BotOut.Reset();
		}

		public void Dispose()
		{
			foreach (IDisposable Client in Clients)
				Client.Dispose();
			foreach (Process P in Processes)
			{
				try
				{
					P.Kill();
				}
				catch (InvalidOperationException) { }
			}
			// Processes the bot started itself (a restarted bot, the config editor) name this folder.
			Process.Start("pkill", "-f " + Dir).WaitForExit();
			Directory.Delete(Dir, true);
		}
	}
}
