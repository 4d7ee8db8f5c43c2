// Plain stand-in for the game server's remote-admin port, not the game server: it serves one bot
// connection at a time, answers the bot's requests from its own state, prints the admin requests
// it receives, and sends each line typed on its input to the bot as an event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using BFBC2Bot;

namespace GameServer
{
	class Player
	{
		public string Name, Guid, Team, Squad = "0", ClanTag;
		public int Kills, Deaths;
		public bool Alive;
	}

	class Program
	{
		static readonly object Lock = new object();
		static readonly string[] Maps = { "Levels/MP_001", "Levels/MP_005", "Levels/MP_012" };
		static Dictionary<string, Player> Players = new Dictionary<string, Player>();
		static List<string[]> Bans = new List<string[]>();
		static string Password;
		static int NextMap = 1, SeqNum;
		static Stream Bot;
		static bool LoggedIn, Events;

		static void Main(string[] Args)
		{
			Password = Args[1];
			TcpListener Listener = new TcpListener(IPAddress.Loopback, Convert.ToInt32(Args[0]));
			Listener.Start();
			Console.WriteLine("Game server stand-in listening on port " + Args[0] + ".");
			new Thread(ReadInput) { IsBackground = true }.Start();

			while (true)
			{
				TcpClient Client = Listener.AcceptTcpClient();
				lock (Lock)
				{
					Bot = Client.GetStream();
					LoggedIn = Events = false;
				}
				Console.WriteLine("Bot connected.");
				try
				{
					while (true)
						Handle(Receive(Client.GetStream()));
				}
				catch (IOException) { }
				lock (Lock)
					Bot = null;
				Client.Close();
				Console.WriteLine("Bot disconnected.");
			}
		}

		static BfMsg Receive(Stream S)
		{
			byte[] Header = Read(S, 8);
			return new BfMsg(BfMsg.AppB(Header, Read(S, BitConverter.ToInt32(Header, 4) - 8)));
		}

		static byte[] Read(Stream S, int Size)
		{
			byte[] Buffer = new byte[Size];
			for (int Count = 0, Got; Count < Size; Count += Got)
				if ((Got = S.Read(Buffer, Count, Size - Count)) == 0)
					throw new EndOfStreamException();
			return Buffer;
		}

		static void Send(BfMsg Msg)
		{
			Msg.Encode();
			lock (Lock)
				if (Bot != null)
					Bot.Write(Msg.GetRawData(), 0, Msg.Length);
		}

		static void SendEvent(params string[] Words)
		{
			Send(new BfMsg(BfMsg.O.Server, BfMsg.T.Request, SeqNum++, Words));
		}

		static void Handle(BfMsg Request)
		{
			if (Request.Type == BfMsg.T.Response)
				return;
			List<string[]> FollowUps = new List<string[]>();
			string[] Reply;
			lock (Lock)
				Reply = Answer(Request.Words, FollowUps).ToArray();
			Send(new BfMsg(Request.Origin, BfMsg.T.Response, Request.SeqNum, Reply));
			foreach (string[] Event in FollowUps)
				SendEvent(Event);
		}

		/// <summary>
		/// The reply to one request; events that follow from it are added to FollowUps.
		/// </summary>
		static IEnumerable<string> Answer(List<string> W, List<string[]> FollowUps)
		{
			Player P = null;
			if (W.Count > 1)
				Players.TryGetValue(W[1], out P);

			if (W[0] == "login.plainText")
			{
				LoggedIn = W.Count > 1 && W[1] == Password;
				return new[] { LoggedIn ? "OK" : "InvalidPassword" };
			}
			if (!LoggedIn)
				return new[] { "LogInRequired" };

			switch (W[0])
			{
				case "eventsEnabled":
					Events = W[1] == "true";
					return new[] { "OK" };
				case "serverInfo":
					// Fixed values, with Maps[0] as the level whatever NextMap says, unlike a real
					// server, which reports its live state.
					return new[] { "OK", "Stand-in server", Players.Count.ToString(), "32", "CONQUEST", Maps[0], "0", "2",
						"2", "250", "300", "0", "" };
				case "admin.listPlayers":
					List<Player> Found = Players.Values.Where(Pl => W[1] == "all" || (W[1] == "team" && Pl.Team == W[2]) ||
						(W[1] == "squad" && Pl.Team == W[2] && Pl.Squad == W[3]) || (W[1] == "player" && Pl.Name == W[2])).ToList();
					// Score is made up as kills times 100 and ping is always 0, where a real
					// server reports measured values.
					return new[] { "OK", "9", "clanTag", "name", "guid", "teamId", "squadId", "kills", "deaths", "score", "ping",
						Found.Count.ToString() }.Concat(Found.SelectMany(Pl => new[] { Pl.ClanTag, Pl.Name, Pl.Guid, Pl.Team, Pl.Squad,
						Pl.Kills.ToString(), Pl.Deaths.ToString(), (Pl.Kills * 100).ToString(), "0" }));
				case "mapList.list":
					return new[] { "OK" }.Concat(Maps.SelectMany(Map => new[] { Map, "2" }));
				case "mapList.nextLevelIndex":
					return new[] { "OK", NextMap.ToString() };
				case "admin.nextLevelIndex":
					NextMap = Convert.ToInt32(W[1]);
					return new[] { "OK" };
				// These only print the request and answer OK; unlike a real server, no message
				// reaches players and no round ends or restarts.
				case "admin.say":
				case "admin.yell":
				case "admin.restartRound":
				case "admin.runNextRound":
				case "admin.endRound":
					Print(W);
					return new[] { "OK" };
				case "admin.killPlayer":
					if (P == null || !P.Alive)
						return new[] { "SoldierNotAlive" };
					Print(W);
					P.Alive = false;
					return new[] { "OK" };
				case "admin.kickPlayer":
					if (P == null)
						return new[] { "PlayerNotFound" };
					Print(W);
					Players.Remove(P.Name);
					FollowUps.Add(new[] { "player.onKicked", P.Name, W.Count > 2 ? W[2] : "" });
					FollowUps.Add(new[] { "player.onLeave", P.Name });
					return new[] { "OK" };
				case "admin.movePlayer":
					if (P == null)
						return new[] { "PlayerNotFound" };
					Print(W);
					P.Team = W[2];
					P.Squad = W[3];
					FollowUps.Add(new[] { "player.onTeamChange", P.Name, P.Team, P.Squad });
					return new[] { "OK" };
				// Nothing is read or written, unlike a real server, which loads and saves its ban
				// list; bans here live in memory and never expire.
				case "banList.load":
				case "banList.save":
					return new[] { "OK" };
				case "banList.add":
					bool Timed = W[3] == "seconds";
					Bans.Add(new[] { W[1], W[2], W[3], Timed ? W[4] : "0", string.Join(" ", W.Skip(Timed ? 5 : 4)) });
					return new[] { "OK" };
				case "banList.remove":
					if (Bans.RemoveAll(Ban => Ban[0] == W[1] && Ban[1] == W[2]) == 0)
						return new[] { "NotFound" };
					return new[] { "OK" };
				case "banList.list":
					List<string[]> Page = Bans.Skip(Convert.ToInt32(W[1])).Take(100).ToList();
					return new[] { "OK", Page.Count.ToString() }.Concat(Page.SelectMany(Ban => Ban));
				default:
					return new[] { "UnknownCommand" };
			}
		}

		static void Print(List<string> Words)
		{
			Console.WriteLine(string.Join(" ", Words.Select(Word => Word.Contains(' ') || Word == "" ? "\"" + Word + "\"" : Word)));
		}

		/// <summary>
		/// Each typed line is split into words on spaces, double quotes keeping a word together.
		/// The stand-in's players follow the event before it is sent; a word after the name of a
		/// player.onJoin is the player's clan tag.
		/// </summary>
		static void ReadInput()
		{
			string Line;
			while ((Line = Console.ReadLine()) != null)
			{
				string[] W = Regex.Matches(Line, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
					.Select(M => M.Groups[1].Success ? M.Groups[1].Value : M.Groups[2].Value).ToArray();
				if (W.Length == 0)
					continue;
				lock (Lock)
				{
					Player P = null, Victim = null;
					if (W.Length > 1)
						Players.TryGetValue(W[1], out P);
					switch (W[0])
					{
						case "player.onJoin":
							Players[W[1]] = new Player { Name = W[1], ClanTag = W.Length > 2 ? W[2] : "", Guid = "EA_" + Guid.NewGuid().ToString("N").ToUpper(),
								Team = Players.Values.Count(Pl => Pl.Team == "1") <= Players.Values.Count(Pl => Pl.Team == "2") ? "1" : "2" };
							break;
						case "player.onLeave":
						case "player.onKicked":
							Players.Remove(W[1]);
							break;
						case "player.onKill":
							if (Players.TryGetValue(W[2], out Victim))
							{
								Victim.Deaths++;
								Victim.Alive = false;
							}
							if (P != null && P != Victim)
								P.Kills++;
							break;
						case "player.onSpawn":
							if (P != null)
								P.Alive = true;
							break;
						case "player.onTeamChange":
						case "player.onSquadChange":
							if (P != null)
							{
								P.Team = W[2];
								P.Squad = W[3];
							}
							break;
					}
					if (!Events)
					{
						Console.WriteLine("No bot is taking events, not sent.");
						continue;
					}
				}
				SendEvent(W);
			}
		}
	}
}
