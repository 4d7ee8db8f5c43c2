/*
 * Reads IRC messages from a shared queue, turns the first word of each into a registered command,
 * and runs each accepted command on the thread pool, where its handler sends requests over the
 * game socket and answers back to IRC. BfSendLoop must run first: it logs in, enables events,
 * processes the game transition and sets Bot.LoggedIn before it takes any IRC message. Handlers
 * share the CmdFuncs table, the socket and the Game state, and they lock Game or a player while
 * reading lists. ThreadPoolCallback turns handler exceptions into IRC notices, a restart signal or
 * a bot exit.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;

using IrcDotNet;
using IrcDotNet.Common.Collections;

namespace BFBC2Bot
{
	// Class for the thread used to send messages to the game, and to process IRC messages.
	internal class BfSendThread : BfThread
	{
		// The parameter struct for the thread pool callback.
		public struct ThreadPoolParams
		{
			// The command arguments.
			public string[] Arguments;

			// The command data.
			public CmdFuncData FuncData;

			// The original IRC message.
			public IrcClient.IrcMessage Msg;

			// The thread ID
			public int ThreadId;

			public ThreadPoolParams(string[] A, CmdFuncData F, IrcClient.IrcMessage M, int T)
			{
				Arguments = A;
				FuncData = F;
				Msg = M;
				ThreadId = T;
			}
		}

		/// <summary>
		/// Keys are the lowercase command word including the leading '!', because ProcessIrcMsg
		/// lowercases the first word before the lookup and HelpCmd adds the '!' to its argument.
		/// </summary>
		private Dictionary<string, CmdFuncData> CmdFuncs;
		/// <summary>
		/// A counter used only to number dispatched commands in log lines. It is read and
		/// incremented only in ProcessIrcMsg on the loop thread, so the first command gets 0.
		/// </summary>
		private int BfSendThreadId;

		public BfSendThread(BfSocket S)
			: base(S)
		{
			BfSendThreadId = 0;
			CmdFuncs = new Dictionary<string, CmdFuncData>();
			InitCmdFuncs();
		}

		// Fills the CmdFuncs dictionary with the commands and the functions to be called for those commands.
		private void InitCmdFuncs()
		{
			// Several entries share a handler: !pyell uses PMsgCmd and !tyell uses TMsgCmd. Those
			// handlers tell the variants apart by comparing FuncData.Tag with "PYell" or "TYell",
			// so those tag strings must not change.
			CmdFuncs["!help"] = new CmdFuncData(HelpCmd, IrcOutMsg.EMsgType.Privmsg, false, "Help", "'!help' to display a message containing all available commands.");
			CmdFuncs["!msg"] = new CmdFuncData(MsgCmd, IrcOutMsg.EMsgType.Privmsg, false, "Msg", "'!msg <text>' to send a message to the game.");
			CmdFuncs["!hostmsg"] = new CmdFuncData(HostMsgCmd, IrcOutMsg.EMsgType.Privmsg, true, "HostMsg", "'!hostmsg <text>' to send a server message to the game.");
			CmdFuncs["!serverinfo"] = new CmdFuncData(ServerInfoCmd, IrcOutMsg.EMsgType.Notice, false, "ServerInfo", "'!serverinfo' to display the server information.");
			CmdFuncs["!players"] = new CmdFuncData(PlayersCmd, IrcOutMsg.EMsgType.Privmsg, false, "Players", "'!players' to get the current playerlist.");
			CmdFuncs["!playerinfo"] = new CmdFuncData(PlayerInfoCmd, IrcOutMsg.EMsgType.Notice, false, "PlayerInfo", "'!playerinfo <name>' to get information about a player.");
			CmdFuncs["!maplist"] = new CmdFuncData(MapListCmd, IrcOutMsg.EMsgType.Privmsg, false, "MapList", "'!maplist' to get the current map list.");
			CmdFuncs["!nextmap"] = new CmdFuncData(NextMapCmd, IrcOutMsg.EMsgType.Privmsg, false, "NextMap", "'!nextmap' to get the next map.");
			CmdFuncs["!pmsg"] = new CmdFuncData(PMsgCmd, IrcOutMsg.EMsgType.Privmsg, true, "PMsg", "'!pmsg <player> <msg>' to send a message to a player.");
			CmdFuncs["!tmsg"] = new CmdFuncData(TMsgCmd, IrcOutMsg.EMsgType.Privmsg, true, "TMsg", "'!tmsg <team> <msg>' to send a message to a team.");
			CmdFuncs["!yell"] = new CmdFuncData(YellCmd, IrcOutMsg.EMsgType.Privmsg, true, "Yell", "'!yell <duration (s)>, <msg>' to yell at all the players.");
			CmdFuncs["!pyell"] = new CmdFuncData(PMsgCmd, IrcOutMsg.EMsgType.Privmsg, true, "PYell", "'!pyell <duration (s)>, <msg>' to yell at a player.");
			CmdFuncs["!tyell"] = new CmdFuncData(TMsgCmd, IrcOutMsg.EMsgType.Privmsg, true, "TYell", "'!tyell <duration (s)>, <msg>' to yell at a team.");
			CmdFuncs["!kill"] = new CmdFuncData(KillCmd, IrcOutMsg.EMsgType.Privmsg, true, "Kill", "'!kill <player>' to kill a player.");
			CmdFuncs["!kick"] = new CmdFuncData(KickCmd, IrcOutMsg.EMsgType.Privmsg, true, "Kick", "'!kick <player> [reason]' to kick a player.");
			CmdFuncs["!moveplayer"] = new CmdFuncData(MovePlayerCmd, IrcOutMsg.EMsgType.Privmsg, true, "MovePlayer", "'!moveplayer <player>' to move a player to a different team.");
			CmdFuncs["!restartround"] = new CmdFuncData(RestartRoundCmd, IrcOutMsg.EMsgType.Privmsg, true, "RestartRound", "'!restartround' to restart the current round.");
			CmdFuncs["!endround"] = new CmdFuncData(EndRoundCmd, IrcOutMsg.EMsgType.Privmsg, true, "EndRound", "'!endround [winning team]' to end the current round, winning team is optional.");
			CmdFuncs["!setnextmap"] = new CmdFuncData(SetNextMapCmd, IrcOutMsg.EMsgType.Privmsg, true, "SetNextMap", "'!setnextmap <map>' to set the next map.");
			CmdFuncs["!restartbot"] = new CmdFuncData(RestartBotCmd, IrcOutMsg.EMsgType.Privmsg, true, "RestartBot", "'!restartbot' to restart the bot.");
			CmdFuncs["!quitbot"] = new CmdFuncData(QuitBotCmd, IrcOutMsg.EMsgType.Privmsg, true, "QuitBot", "'!quitbot' to make the bot quit.");
			CmdFuncs["!banplayer"] = new CmdFuncData(BanPlayer, IrcOutMsg.EMsgType.Privmsg, true, "BanPlayer", "'!banplayer <idtype> <player> <duration> [reason]' to ban a player that's in-game by a certain idtype. <idtype> can be 'guid', 'ip' or 'name'. <duration> can be 'perm', 'round' or an amount of seconds.");
			CmdFuncs["!removeban"] = new CmdFuncData(RemoveBanCmd, IrcOutMsg.EMsgType.Privmsg, true, "RemoveBan", "'!removeban <idtype> <id>' to remove an entry from the banlist. <idtype> can be 'guid', 'ip' or 'name'.");
			CmdFuncs["!addban"] = new CmdFuncData(AddBanCmd, IrcOutMsg.EMsgType.Privmsg, true, "AddBan", "'!addban <idtype> <id> <duration> [reason]' to add an entry to the banlist. <idtype> can be 'guid', 'ip' or 'name'. <duration> can be 'perm', 'round' or an amount of seconds.");
			CmdFuncs["!banlist"] = new CmdFuncData(BanListCmd, IrcOutMsg.EMsgType.Notice, true, "BanList", "'!banlist [idtype] [id]' to display the banlist. [idtype] and [id] can be used to show a part of the banlist. [idtype] can be 'guid', 'ip' or 'name'.");
			CmdFuncs["!sendreq"] = new CmdFuncData(SendReqCmd, IrcOutMsg.EMsgType.Privmsg, true, "SendReq", "'!sendreq <words>' to send a request to the game server and display the response.");
			// Disabled commands stay in the table so ProcessIrcMsg and HelpCmd can report them as
			// disabled rather than unknown. Setting Disabled changes a property of the stored
			// object and not the dictionary itself, so the enumeration stays valid.
			foreach (KeyValuePair<string, CmdFuncData> current in CmdFuncs)
			{
				if (!Bot.Cfg.Funcs[current.Key])
				{
					CmdFuncs[current.Key].Disabled = true;
				}
			}
		}

		// The main loop of this thread which handles all IRC messages.
		public void BfSendLoop()
		{
			// Order matters: the login and the event request happen before the game state is
			// processed, and only then is Bot.LoggedIn set.
			Login();
			Game.ProcessGameTransition();
			Bot.LoggedIn = true;
			while (true)
			{
				// Waits for the next queued message. A message with a null Prefix acts as the stop
				// signal: the loop returns and the thread ends, so every real message must carry a
				// prefix.
				IrcClient.IrcMessage irc_msg = Bot.MsgsFromIrc.Take();
				bool flag1 = irc_msg.Prefix != null;
				if (flag1)
				{
					ProcessIrcMsg(irc_msg);
				}
				else
				{
					return;
				}
			}
		}

		// Logs in to the game server with the password from the configuration file.
		private void Login()
		{
			// For an error word or code not matched below, text stays "" and the config editor is
			// started with an empty message.
			string text;
			try
			{
				Sock.SendRequest(new string[]
				{
					"login.plainText",
					Bot.Cfg.ServerAdminPass
				});
			}
			catch (BfRequestException ex)
			{
				text = "";
				// The exception message carries the server's error word, so exact string
				// comparisons pick the explanation.
				bool flag1 = (ex.Message == "InvalidPassword") || (ex.Message == "InvalidArguments");
				if (flag1)
				{
					text = "Failed to log in to Bad Company 2 server, password is invalid.";
				}
				else
				{
					bool flag2 = ex.Message == "PasswordNotSet";
					if (flag2)
					{
						text = "Failed to log in to Bad Company 2 server, server does not have an admin password.";
					}
				}
				Bot.Cfg.StartConfigEditor(text);
			}
			catch (BfSocketException ex2)
			{
				text = "";
				bool flag3 = ex2.ErrorCode == BfSocketException.ErrCode.NonResponsive;
				if (flag3)
				{
					text = "Failed to log in to Bad Company 2 server, server is not responding to requests, reboot server.";
				}
				else
				{
					bool flag4 = ex2.ErrorCode == BfSocketException.ErrCode.SocketErr;
					if (flag4)
					{
						text = "Failed to log in to Bad Company 2 server due to a socket error.";
					}
				}
				// After a bot restart, the IRC connection is also closed with the reason minus
				// trailing dots, for example "...due to a socket error." becomes "...due to a
				// socket error".
				bool flag5 = Bot.BfRestarted;
				if (flag5)
				{
					Bot.Irc.Quit(text.TrimEnd(new char[]
					{
						'.'
					}));
				}
				Bot.Cfg.StartConfigEditor(text);
			}
			// Asks the server to send game events on this connection. This runs after the login
			// request and its error handling.
			Sock.SendRequest(new string[]
			{
				"eventsEnabled",
				"true"
			});
		}

		// Thread pool handler, executes a command from IRC.
		private void ThreadPoolCallback(object In)
		{
			// Unboxes the struct that ProcessIrcMsg queued, so each pool thread works on its own
			// copy of the parameters.
			ThreadPoolParams tp_params = (ThreadPoolParams)In;
			// Pool threads are reused and a thread name can be set only once, so the name is kept here.
			string thread_name = "BfSendThread " + tp_params.ThreadId;
			// Tag and arguments are joined with no separator, so tag "Kick" with arguments
			// ["bob","afk"] logs "Kickbob afk". ToArray hands the handler a new array, not the
			// struct's own.
			Bot.Logger.Log(thread_name + " accepted '" + tp_params.FuncData.Tag + string.Join(" ", tp_params.Arguments.ToArray()) + "'.");
			try
			{
				tp_params.FuncData.Handler(tp_params.Msg, tp_params.Arguments.ToArray(), tp_params.FuncData);
			}
			catch (BotException ex)
			{
				// BotException messages are meant for users and are sent as a notice prefixed
				// "Error: ". HelpCmd also uses this path to deliver its per-command answer.
				SendToIrc(IrcOutMsg.EMsgType.Notice, tp_params.Msg, tp_params.FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
				{
					"Error: " + ex.Message
				});
			}
			catch (BfRequestException)
			{
				// A request error that no handler turned into a BotException ends here with a
				// generic retry message.
				SendToIrc(IrcOutMsg.EMsgType.Notice, tp_params.Msg, tp_params.FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
				{
					"Could not execute command due to a synchronization error, please try again."
				});
			}
			catch (BfSocketException)
			{
				// A socket failure sends no IRC reply. It marks this thread inactive and wakes
				// whatever waits on Bot.RestartObj. Monitor.Pulse may only be called while the
				// lock is held, which is why it sits inside lock.
				Active = false;
				lock (Bot.RestartObj)
				{
					Monitor.Pulse(Bot.RestartObj);
				}
			}
			catch (ArgumentException)
			{
				// Handlers throw a bare ArgumentException for bad input, and the user gets the
				// command's usage text. Derived types such as ArgumentOutOfRangeException from a
				// List index or string.Join also land here.
				SendToIrc(IrcOutMsg.EMsgType.Notice, tp_params.Msg, tp_params.FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
				{
					tp_params.FuncData.Usage
				});
			}
			catch (Exception ex2)
			{
				// Any other exception, including an IndexOutOfRangeException from a plain array
				// index, is passed to Bot.Exit.
				Bot.Exit(ex2);
			}
			Bot.Logger.Log(thread_name + " finished '" + tp_params.FuncData.Tag + "'.");
		}

		// Processes IRC messages, dispatching them to the thread pool if the command is valid.
		private void ProcessIrcMsg(IrcClient.IrcMessage Msg)
		{
			// For a PRIVMSG, parameter 0 is the target (channel or nick) and parameter 1 is the
			// text. The target is lowercased and then compared case-sensitively with
			// Bot.Cfg.AdminChan, so the admin check matches only a lowercase configured name.
			string dest = Msg.Parameters[0].ToLower();
			string irc_txt = Msg.Parameters[1];
			// The text is split on single spaces, so doubled spaces give empty arguments: "!kick
			// bob" yields ["!kick", "", "bob"].
			List<string> args = irc_txt.Split(new char[]
			{
				' '
			}).ToList();
			// Split always returns at least one element, so First cannot fail even on empty text.
			string cmd = args.First().ToLower();
			bool flag1 = !CmdFuncs.ContainsKey(cmd);
			// Unknown commands are ignored without any reply.
			if (!flag1)
			{
				CmdFuncData func = CmdFuncs[cmd];
				bool flag2 = func.Disabled;
				if (flag2)
				{
					SendToIrc(IrcOutMsg.EMsgType.Notice, Msg, func.Tag, IrcOutMsg.ETagType.Response, new string[]
					{
						"Error: Command '" + cmd + "' has been disabled in configuration."
					});
				}
				else
				{
					// An admin-only command used outside the admin channel is dropped silently,
					// with no error notice.
					bool flag3 = func.AdminOnly && (dest != Bot.Cfg.AdminChan);
					if (!flag3)
					{
						// Removes the command word, so handlers see only their arguments.
						args.RemoveAt(0);
						WaitCallback tp_callback = new WaitCallback(ThreadPoolCallback);
						string[] array2 = args.ToArray();
						CmdFuncData funcData = func;
						IrcClient.IrcMessage msg = Msg;
						// The number is read before the increment, so it is the value this command
						// logs under.
						int num = this.BfSendThreadId;
						this.BfSendThreadId = num + 1;
						// Each command runs on a pool thread, so several handlers may use Sock and
						// Game at the same time.
						ThreadPool.QueueUserWorkItem(tp_callback, new ThreadPoolParams(array2, funcData, msg, num));
					}
				}
			}
		}

		// Shuts down the bot.
		private void QuitBotCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// Ends the process at once with exit code 1 and sends no IRC reply.
			Environment.Exit(1);
		}

		// Restarts a round on the game server.
		private void RestartRoundCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			Sock.SendRequest(new string[]
			{
				"admin.restartRound"
			});
		}

		// Sends a request to the game server from IRC.
		private void SendReqCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// The arguments are sent unchanged as request words, and every word of the reply,
			// including the first, is passed to SendToIrc.
			BfMsg msg = Sock.SendRequest(Arguments);
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, msg.Words.ToArray());
		}

		// Restarts the bot and exits.
		private void RestartBotCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// The reply is sent before the new process starts and this one exits.
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				"Restarting..."
			});
			Thread.Sleep(100);
			// The new process is started from the program's own path, and the config file path is
			// passed as its argument.
			Process.Start(Environment.GetCommandLineArgs()[0], Bot.Cfg.ConfigFile);
			Environment.Exit(1);
		}

		// Sends a message to the game as the server.
		private void HostMsgCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// Count on an array here is just its length. Empty arguments mean no text, which leads
			// to the usage reply.
			bool flag1 = Arguments.Count<string>() == 0;
			if (flag1)
			{
				throw new ArgumentException();
			}
			// Uses the raw IRC text so the original spacing is kept. Substring(9) removes
			// "!hostmsg " (8 characters plus a space), so "!hostmsg Round ends" sends "Round
			// ends".
			SendMsgToGame(Msg.Parameters[1].Substring(9), new string[]
			{
				"all"
			});
		}

		// Bans a player in-game by a certain idtype.
		private void BanPlayer(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// Needs id type, player and duration. Any further words form the reason, which is ""
			// when exactly three are given, since Join with count 0 returns an empty string.
			bool flag1 = Arguments.Count<string>() < 3;
			if (flag1)
			{
				throw new ArgumentException();
			}
			string idType = Arguments[0].ToLower();
			string playerName = Arguments[1];
			string duration = Arguments[2].ToLower();
			string reason = string.Join(" ", Arguments, 3, Arguments.Count<string>() - 3);
			int seconds = -1;
			// Accepts "perm", "round" or a positive integer. Short-circuiting means TryParse runs
			// only for other values, so seconds stays -1 exactly for perm and round. "600" sets
			// seconds to 600, while "0" or "abc" is rejected.
			bool flag2 = ((duration != "perm") && (duration != "round")) && (!int.TryParse(duration, out seconds) || (seconds <= 0));
			if (flag2)
			{
				throw new ArgumentException();
			}
			// After this check the id type is one of three values, so the final else below means
			// "guid".
			bool flag3 = (idType != "ip") && (idType != "guid") && (idType != "name");
			if (flag3)
			{
				throw new ArgumentException();
			}
			PlayerInfo player = Game.FindPlayer(playerName);
			string id;
			bool flag4 = idType == "name";
			if (flag4)
			{
				id = player.Name;
			}
			else
			{
				bool flag5 = idType == "ip";
				if (flag5)
				{
					// A player's IP may be unknown. An IP ban is then refused with a hint, rather
					// than sending a null id.
					bool flag6 = player.Ip == null;
					if (flag6)
					{
						throw new BotException("Failed to ban '" + player + "', IP unknown, please try another idtype.");
					}
					id = player.Ip;
				}
				else
				{
					id = player.Guid;
				}
			}
			// Bans by the id chosen above, while the reply names the player as matched by
			// FindPlayer.
			AddBanListEntry(idType, id, duration, seconds, reason);
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				"Banned '" + player + "' by " + idType + "."
			});
		}

		// Adds an entry to the banlist.
		private void AddBanCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// Same argument rules as BanPlayer, except the id is taken literally rather than
			// looked up from a player in the game.
			bool flag1 = Arguments.Count<string>() < 3;
			if (flag1)
			{
				throw new ArgumentException();
			}
			string idType = Arguments[0].ToLower();
			string id = Arguments[1];
			string duration = Arguments[2].ToLower();
			string reason = string.Join(" ", Arguments, 3, Arguments.Count<string>() - 3);
			int seconds = -1;
			bool flag2 = ((duration != "perm") && (duration != "round")) && (!int.TryParse(duration, out seconds) || (seconds <= 0));
			if (flag2)
			{
				throw new ArgumentException();
			}
			bool flag3 = (idType != "ip") && (idType != "guid") && (idType != "name");
			if (flag3)
			{
				throw new ArgumentException();
			}
			AddBanListEntry(idType, id, duration, seconds, reason);
			// Shows seconds for a timed ban, for example "600 seconds", and the quoted keyword
			// otherwise, for example "'perm'".
			string duration_info = (seconds > 0) ? (seconds + " seconds") : ("'" + duration + "'");
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				"Banlist entry '" + id + "' for idtype '" + idType + "' with a duration of " + duration_info + " added."
			});
		}

		// Adds an entry to the banlist and saves the banlist.
		private void AddBanListEntry(string IdType, string Id, string Duration, int Seconds, string Reason)
		{
			// Load, add and save run inside one try, so an AccessError from any of them becomes
			// the same BotException. Other request errors are rethrown to ThreadPoolCallback's
			// synchronization message.
			try
			{
				Sock.SendRequest(new string[]
				{
					"banList.load"
				});
				// With Seconds -1 the words are idtype, id, "", "perm" or "round", reason. A timed
				// ban sends idtype, id, "seconds", "600", reason.
				Sock.SendRequest(new string[]
				{
					"banList.add",
					IdType,
					Id,
					(Seconds == -1) ? "" : "seconds",
					Duration,
					Reason
				});
				Sock.SendRequest(new string[]
				{
					"banList.save"
				});
			}
			catch (BfRequestException ex)
			{
				bool flag1 = ex.Message == "AccessError";
				if (flag1)
				{
					throw new BotException("Could either not load or save banlist.");
				}
				throw ex;
			}
		}

		// Removes an entry from the banlist.
		private void RemoveBanCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// Needs exactly an id type and an id, with no reason or extra words.
			bool flag1 = Arguments.Count<string>() != 2;
			if (flag1)
			{
				throw new ArgumentException();
			}
			string idType = Arguments[0].ToLower();
			string id = Arguments[1];
			bool flag2 = (idType != "ip") && (idType != "guid") && (idType != "name");
			if (flag2)
			{
				throw new ArgumentException();
			}
			try
			{
				Sock.SendRequest(new string[]
				{
					"banList.load"
				});
				Sock.SendRequest(new string[]
				{
					"banList.remove",
					idType,
					id
				});
				Sock.SendRequest(new string[]
				{
					"banList.save"
				});
			}
			catch (BfRequestException ex)
			{
				bool flag3 = ex.Message == "AccessError";
				if (flag3)
				{
					throw new BotException("Could either not load or save banlist.");
				}
				// NotFound from the remove request becomes a user message naming the id and type.
				bool flag4 = ex.Message == "NotFound";
				if (flag4)
				{
					throw new BotException("ID '" + id + "' not found in banlist '" + idType + "' entries.");
				}
				throw ex;
			}
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				"Banlist entry '" + id + "' for idtype '" + idType + "' removed."
			});
		}

		// Lists entries in the banlist.
		private void BanListCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			string[] valid_idtypes = new string[]
			{
				"guid",
				"name",
				"ip"
			};
			// With no arguments, idtype is "". FormatBanList's Contains("") then matches every
			// entry, which gives the full list.
			string idtype = (Arguments.Count<string>() >= 1) ? Arguments[0].ToLower() : "";
			// Rejects more than two arguments or a first argument that is not a known id type. The
			// second argument is a lowercase substring filter on the id.
			bool flag1 = ((Arguments.Count<string>() > 2) || ((Arguments.Count<string>() > 0) && (!valid_idtypes.Contains(idtype))));
			if (flag1)
			{
				throw new ArgumentException();
			}
			List<BfMsg> msgs = new List<BfMsg>();
			string filter = (Arguments.Count<string>() == 2) ? Arguments[1].ToLower() : "";
			int num_records = -1;
			int offset = 0;
			try
			{
				Sock.SendRequest(new string[]
				{
					"banList.load"
				});
				// Pages through the list 100 entries at a time until a page reports zero records.
				// Words[1] is the record count. With 150 entries, offsets 0, 100 and 200 return
				// 100, 50 and 0, so three replies are stored, the last one empty.
				while (num_records != 0)
				{
					BfMsg msg = Sock.SendRequest(new string[]
					{
						"banList.list",
						offset.ToString()
					});
					msgs.Add(msg);
					num_records = Convert.ToInt32(msg.Words[1]);
					offset += 100;
				}
			}
			catch (BfRequestException ex)
			{
				bool flag2 = ex.Message == "AccessError";
				if (flag2)
				{
					throw new BotException("Could not load banlist.");
				}
				throw ex;
			}
			List<string> banlist_lines = new List<string>();
			foreach (BfMsg msg2 in msgs)
			{
				// Each page is formatted separately, with column widths per page. A page's header
				// line is kept only while nothing has been collected, and a page with no matches
				// adds nothing, so at most one header survives.
				banlist_lines.AddRange(FormatBanList(msg2, idtype, filter).Skip(banlist_lines.Count > 0 ? 1 : 0));
			}
			// This subtracts one for the header line, which only the first page with matches keeps.
			int num = banlist_lines.Count<string>() - 1;
			string header;
			// When nothing matched, banlist_lines is empty and num is -1, which every branch below
			// treats as "no entries".
			bool flag3 = Arguments.Count<string>() == 0;
			if (flag3)
			{
				header = ((num > 0) ? ("All banlist entries (" + num + "):") : "There are no banlist entries.");
			}
			else
			{
				bool flag4 = Arguments.Count<string>() == 1;
				if (flag4)
				{
					header = ((num <= 0) ? ("There are no banlist entries for idtype " + idtype + ".") : ("Banlist " + idtype + " entries (" + num + "):"));
				}
				else
				{
					header = ((num <= 0)
						? ("There are no banlist entries for idtype '" + idtype + "' containing '" + filter + "'.")
						: ("Banlist " + idtype + " entries containing '" + filter + "' (" + num + "):"));
				}
			}
			// The summary goes above the underlined column header, so it is always the first line
			// sent.
			banlist_lines.Insert(0, header);
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, banlist_lines.ToArray());
		}

		// Strings together all the entries in a banlist according to the arguments.
		private List<string> FormatBanList(BfMsg BanListMsg, string IdType, string Id)
		{
			List<string> header = new List<string>
			{
				"IdType",
				"Id",
				"Duration",
				"Time",
				"Reason"
			};
			// Every column starts as wide as its header title, so short values still line up under
			// the titles.
			List<int> column_sizes = new List<int>();
			int num_records = Convert.ToInt32(BanListMsg.Words[1]);
			List<List<string>> lines = new List<List<string>>
			{
				header
			};
			List<string> response = new List<string>();
			foreach (string text in header)
			{
				column_sizes.Add(text.Count<char>());
			}
			// Records start at word 2 and take five words each: id type, id, duration, time,
			// reason. For 2 records, i takes the values 2 and 7.
			for (int i = 2; i < (num_records * 5) + 2; i += 5)
			{
				// The type test is a substring test on the type word. The id is lowercased before
				// matching the already lowercased filter, so the filter is case-insensitive.
				bool flag = BanListMsg.Words[i].Contains(IdType) && BanListMsg.Words[i + 1].ToLower().Contains(Id);
				if (flag)
				{
					// GetRange copies the record's five words into a new row, and the column
					// widths then grow to that row's longest values.
					lines.Add(BanListMsg.Words.GetRange(i, 5));
					for (int col = 0; col < 5; col++)
					{
						string last_line = lines.Last<List<string>>()[col];
						bool flag2 = column_sizes[col] < last_line.Count<char>();
						if (flag2)
						{
							column_sizes[col] = last_line.Count<char>();
						}
					}
				}
			}
			foreach (List<string> line in lines)
			{
				string line_part = "";
				for (int k = 0; k < 5; k++)
				{
					// Pads each cell to its column's widest value plus one space. With a widest id
					// of 8 characters, every id cell becomes 9 characters.
					line_part += line[k].PadRight(column_sizes[k] + 1);
				}
				response.Add(line_part);
			}
			// With no matching rows, only the header is left and it is removed, so the caller gets
			// an empty list.
			bool flag3 = response.Count > 1;
			if (flag3)
			{
				response[0] = IrcOutMsg.UnderLineText(response[0]);
			}
			else
			{
				response.RemoveAt(0);
			}
			return response;
		}

		// Displays helpful information to IRC.
		private void HelpCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			string ircDest = Msg.Parameters[0].ToLower();
			string response = "";
			// With exactly one argument, a '!' is added and the answer is thrown as a
			// BotException, so it arrives as an "Error: " notice. The argument is not lowercased,
			// so "!help Kick" looks up "!Kick". Any other count falls through to the full list.
			bool flag1 = Arguments.Count<string>() == 1;
			if (flag1)
			{
				string cmd = "!" + Arguments[0];
				bool flag2 = CmdFuncs.ContainsKey(cmd);
				if (flag2)
				{
					bool flag3 = CmdFuncs[cmd].Disabled;
					if (flag3)
					{
						response = "Command '" + cmd + "' has been disabled.";
					}
					else
					{
						response = CmdFuncs[cmd].Usage;
					}
				}
				else
				{
					response = "Command '" + cmd + "' does not exist.";
				}
				throw new BotException(response);
			}
			response = "Available commands: ";
			string admin_str = "To get help for a specific command type '!help <command>', for example '!help msg'.";
			// Outside the admin channel only enabled commands that are not admin-only are listed.
			// In the admin channel every enabled command is listed, in dictionary order.
			bool flag4 = ircDest != Bot.Cfg.AdminChan;
			if (flag4)
			{
				foreach (KeyValuePair<string, CmdFuncData> pair in CmdFuncs)
				{
					bool flag5 = !pair.Value.Disabled && !pair.Value.AdminOnly;
					if (flag5)
					{
						response = response + pair.Key + ", ";
					}
				}
			}
			else
			{
				foreach (KeyValuePair<string, CmdFuncData> pair2 in CmdFuncs)
				{
					bool flag6 = !pair2.Value.Disabled;
					if (flag6)
					{
						response = response + pair2.Key + ", ";
					}
				}
			}
			// Removes the trailing ", " before adding the period. If no command qualifies, the
			// colon's space is trimmed too, giving "Available commands:.".
			response = response.TrimEnd(new char[]
			{
				',',
				' '
			}) + ".";
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				response,
				admin_str
			});
		}

		// Moves a player to a different team.
		private void MovePlayerCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// Needs exactly a player and a team key. The key is uppercased and mapped by
			// TeamInfo.GetTeamId, where "" means an unknown team.
			bool flag1 = Arguments.Count<string>() != 2;
			if (flag1)
			{
				throw new ArgumentException();
			}
			PlayerInfo player = Game.FindPlayer(Arguments[0]);
			string teamkey = Arguments[1].ToUpper();
			string teamId = TeamInfo.GetTeamId(teamkey);
			bool flag2 = teamId == "";
			if (flag2)
			{
				throw new BotException("Team was invalid, available teams are: " + Game.GetTeamString() + ".");
			}
			TeamInfo team = Game.GetTeam(teamId);
			// Only a real team change sends the move request and announces it to all players with
			// the IRC user's name. Otherwise the user is told the player is already there.
			bool flag3 = team != player.Team;
			if (flag3)
			{
				Sock.SendRequest(new string[]
				{
					"admin.movePlayer",
					player.Name,
					team.IndexStr,
					0.ToString(),
					"true"
				});
				object[] args = new object[]
				{
					player,
					" was moved to team ",
					team,
					" by ",
					Msg.Source,
					"@IRC."
				};
				SendMsgToGame(string.Concat(args), new string[]
				{
					"all"
				});
			}
			else
			{
				throw new BotException("Player is already on that team.");
			}
		}

		// Sets the next map on the game server.
		private void SetNextMapCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			bool flag1 = Arguments.Count<string>() != 1;
			if (flag1)
			{
				throw new ArgumentException();
			}
			// FindMap resolves the name to its 0-based position in the server map list, and that
			// position is sent as the next level index.
			MapInfo mapinfo = FindMap(Arguments[0]);
			int num = mapinfo.Index;
			Sock.SendRequest(new string[]
			{
				"admin.nextLevelIndex",
				num.ToString()
			});
		}

		// Finds a map in the maplist going by name.
		private MapInfo FindMap(string NamePart)
		{
			// The map list is fetched fresh on every lookup, so the index always refers to the
			// server's current list.
			List<MapInfo> maps = GetMapList();
			MapInfo ret = null;
			NamePart = NamePart.ToLower();
			// An exact case-insensitive name match wins first, even if the same text is also part
			// of other map names.
			foreach (MapInfo mapinfo in maps)
			{
				bool flag1 = mapinfo.Name.ToLower() == NamePart;
				if (flag1)
				{
					return mapinfo;
				}
			}
			// Falls back to substring matching and needs exactly one hit. A part that two names
			// contain is rejected as ambiguous, and no hit gives "No maps found".
			foreach (MapInfo mapinfo2 in maps)
			{
				bool flag2 = mapinfo2.Name.ToLower().IndexOf(NamePart) != -1;
				if (flag2)
				{
					bool flag3 = ret == null;
					if (flag3)
					{
						ret = mapinfo2;
					}
					else
					{
						throw new BotException("More than one map found with name '" + NamePart + "'.");
					}
				}
			}
			bool flag4 = ret == null;
			if (flag4)
			{
				throw new BotException("No maps found with name '" + NamePart + "'.");
			}
			return ret;
		}

		// Ends a round on the game server.
		private void EndRoundCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// No argument runs the next round. One team key ends the round with that team's index.
			// More arguments get the usage reply.
			bool flag1 = Arguments.Count<string>() == 0;
			if (flag1)
			{
				Sock.SendRequest(new string[]
				{
					"admin.runNextRound"
				});
			}
			else
			{
				bool flag2 = Arguments.Count<string>() > 1;
				if (flag2)
				{
					throw new ArgumentException();
				}
				string teamkey = Arguments[0].ToUpper();
				string teamId = TeamInfo.GetTeamId(teamkey);
				bool flag3 = teamId == "";
				if (flag3)
				{
					throw new BotException("Team was invalid, available teams are: " + Game.GetTeamString() + ".");
				}
				TeamInfo team = Game.GetTeam(teamId);
				Sock.SendRequest(new string[]
				{
					"admin.endRound",
					team.IndexStr
				});
			}
		}

		// Displays the maplist to IRC.
		private void MapListCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			List<MapInfo> maplist = GetMapList();
			string response = "";
			foreach (MapInfo map in maplist)
			{
				// Each map appears with its round count in parentheses. The trailing ", " is
				// trimmed before the sentence is closed.
				response = response + map + " (" + map.Rounds + "), ";
			}
			response = response.TrimEnd(new char[]
			{
				' ',
				','
			});
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				"The current maplist is: " + response + "."
			});
		}

		// Sends a request to the game server to get the entire maplist.
		private List<MapInfo> GetMapList()
		{
			List<MapInfo> maps = new List<MapInfo>();
			BfMsg msg = Sock.SendRequest(new string[]
			{
				"mapList.list",
				"rounds"
			});
			// The words after the first come in pairs of name and rounds. Each map's Index is the
			// list count before it is added, so replies "OK","A","2","B","1" give A at index 0 and
			// B at index 1.
			for (int i = 1; i < msg.Words.Count; i += 2)
			{
				maps.Add(new MapInfo(msg.Words[i], msg.Words[i + 1], maps.Count));
			}
			return maps;
		}

		// Displays the next map to IRC.
		private void NextMapCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			List<MapInfo> maps = GetMapList();
			BfMsg msg = Sock.SendRequest(new string[]
			{
				"mapList.nextLevelIndex"
			});
			// Words[1] of the next-level reply is used as an index into the map list fetched just
			// before, in a separate request.
			int num = Convert.ToInt32(msg.Words[1]);
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				"The next map will be: " + maps[num] + "."
			});
		}

		// Yells at all players.
		private void YellCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			// The first argument is the duration and must pass Bot.IsInt. At least one word of
			// text must follow.
			bool flag1 = (Arguments.Count<string>() < 2) || !Bot.IsInt(Arguments[0]);
			if (flag1)
			{
				throw new ArgumentException();
			}
			string txt = string.Join(" ", Arguments, 1, Arguments.Count<string>() - 1);
			string duration = Arguments[0];
			SendYellToGame(txt, duration, new string[]
			{
				"all"
			});
		}

		// Displays the server information to IRC.
		private void ServerInfoCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			BfMsg msg = Sock.SendRequest(new string[]
			{
				"serverInfo"
			});
			// Fixed reply positions: 1 name, 2 and 3 player counts, 4 state, 5 map id (turned into
			// a name), 6 and 7 round counts.
			string server_name = msg.Words[1];
			string num_players = msg.Words[2];
			string max_players = msg.Words[3];
			string state = msg.Words[4];
			string round = msg.Words[6];
			string max_rounds = msg.Words[7];
			string mapname = MapInfo.GetMapName(msg.Words[5]);
			string teams = Game.GetTeamBalances();
			string team_scores = "";
			// Game is locked while its team collection is enumerated.
			lock (Game)
			{
				foreach (TeamInfo team in Game.Teams.Values)
				{
					// Team scores sit at word 8 plus the team index in the serverInfo reply.
					team_scores = team_scores + team + "(" + msg.Words[8 + team.IndexInt] + ") ";
				}
			}
			team_scores = team_scores.Trim(new char[]
			{
				' '
			});
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				"Server:  " + server_name,
				"Map:     " + mapname + " (" + state + ")",
				"Players: " + num_players + "/" + max_players,
				"Rounds:  " + round + "/" + max_rounds,
				"Teams:   " + teams,
				"Scores:  " + team_scores
			});
		}

		// Displays the player list to IRC.
		private void PlayersCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			List<string> lines;
			int num;
			lock (Game)
			{
				// One null slot per team plus one, indexed by each team's IndexInt. Slots still
				// null later are removed.
				lines = new List<string>(new string[Game.Teams.Count() + 1]);
				num = Game.Players.Count();
			}
			// Player count and team lines are read under separate locks, so the list can change
			// between the two.
			bool flag = num == 0;
			if (flag)
			{
				SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
				{
					"No Players."
				});
			}
			else
			{
				lock (Game)
				{
					foreach (TeamInfo team in Game.Teams.Values)
					{
						// Only teams with players get a heading line. Players not in the game are
						// left out of the listing.
						if (team.PlayerCount != 0)
						{
							lines[team.IndexInt] = team + ": ";
						}
					}
					foreach (PlayerInfo player in Game.Players.Values)
					{
						if (player.InGame)
						{
							int index = player.Team.IndexInt;
							lines[index] = lines[index] + player + ", ";
						}
					}
				}
				// Walks backwards so RemoveAt never shifts a slot that has not been visited yet.
				for (int i = lines.Count - 1; i >= 0; i--)
				{
					if (lines[i] == null)
					{
						lines.RemoveAt(i);
					}
					else
					{
						lines[i] = lines[i].TrimEnd(new char[]
						{
							',',
							' '
						});
					}
				}
				SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, lines.ToArray());
			}
		}

		// Displays a player's information to IRC.
		private void PlayerInfoCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			bool flag1 = Arguments.Count<string>() != 1;
			if (flag1)
			{
				throw new ArgumentException();
			}
			// Refreshes this one player's data from the server before reading it, and the fields
			// are then read under the player's lock.
			PlayerInfo player = Game.FindPlayer(Arguments[0]);
			Game.UpdatePlayerList(new string[]
			{
				"player",
				player.Name
			});
			List<string> response;
			string kit;
			lock (player)
			{
				// A living player shows their kit, and anyone else shows the name of their life
				// state. Weapons and specs are added only for a living player.
				kit = ((player.LifeState == PlayerInfo.State.Alive) ? player.Kit : player.LifeState.ToString());
				response = new List<string>();
				response.Add("Player info for " + player + ":");
				response.Add(string.Concat(new object[]
				{
					"Class: ",
					kit,
					" / Team: ",
					player.Team,
					" / Squad: ",
					player.SquadId,
					" / Kills: ",
					player.Kills,
					" / Deaths: ",
					player.Deaths,
					" / Score: ",
					player.Score,
					" / Ping: ",
					player.Ping
				}));
				bool flag = player.LifeState == PlayerInfo.State.Alive;
				if (flag)
				{
					response.Add(string.Concat(new string[]
					{
						"Weapons: [",
						player.WeaponString,
						"]. Specs: [",
						player.SpecString,
						"]."
					}));
				}
			}
			// The GUID is added only when the command came from the admin channel, using the same
			// lowercase comparison as ProcessIrcMsg.
			bool flag4 = Msg.Parameters[0].ToLower() == Bot.Cfg.AdminChan;
			if (flag4)
			{
				response.Add("GUID: " + player.Guid);
			}
			SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, response.ToArray());
		}

		// Kills a player in the game.
		private void KillCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			bool flag1 = Arguments.Count<string>() != 1;
			if (flag1)
			{
				throw new ArgumentException();
			}
			PlayerInfo player = Game.FindPlayer(Arguments[0]);
			try
			{
				Sock.SendRequest(new string[]
				{
					"admin.killPlayer",
					player.Name
				});
			}
			catch (BfRequestException ex)
			{
				// A kill on a dead soldier becomes a user message, and other request errors are
				// rethrown. The announcement runs only after a successful kill.
				bool flag2 = ex.Message == "SoldierNotAlive";
				if (flag2)
				{
					throw new BotException("Soldier is already dead.");
				}
				throw ex;
			}
			object[] args = new object[]
			{
				player,
				" was killed by ",
				Msg.Source,
				"@IRC."
			};
			SendMsgToGame(string.Concat(args), new string[]
			{
				"all"
			});
		}

		// Kicks a player from the game.
		private void KickCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			bool flag1 = Arguments.Count<string>() < 1;
			if (flag1)
			{
				throw new ArgumentException();
			}
			// Everything after the player name becomes the reason, which is "" when only a name is
			// given.
			string kickReason = string.Join(" ", Arguments, 1, Arguments.Count<string>() - 1);
			PlayerInfo player = Game.FindPlayer(Arguments[0]);
			Sock.SendRequest(new string[]
			{
				"admin.kickPlayer",
				player.Name,
				kickReason
			});
		}

		// Sends a message to all players, displaying the user's channel mode.
		private void MsgCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			bool flag1 = Arguments.Count<string>() == 0;
			if (flag1)
			{
				throw new ArgumentException();
			}
			// Users without a channel mode get ' ', and then nothing is sent and there is no
			// reply. The same holds for private messages, since no channel matches the nick.
			char mode = GetUserMode(Msg);
			bool flag2 = mode == ' ';
			if (!flag2)
			{
				// Substring(5) removes "!msg " from the raw text so spacing is kept. The sender is
				// shown with their mode, for example "(@nick@IRC): hi".
				SendMsgToGame("(" + mode + Msg.Source + "@IRC): " + Msg.Parameters[1].Substring(5), new string[]
				{
					"all"
				});
			}
		}

		// Sends a message or yell to a player.
		private void PMsgCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			bool flag = FuncData.Tag == "PYell";
			// A plain message needs a player and text. A yell needs a player, an integer duration
			// and text. Arguments ["bob","5","hi"] pass for PYell, while ["bob","hi"] does not.
			bool flag2 = (flag || Arguments.Count<string>() >= 2) && (!flag || Arguments.Count<string>() >= 3) && (!flag || Bot.IsInt(Arguments[1]));
			if (!flag2)
			{
				throw new ArgumentException();
			}
			PlayerInfo toPlayer = Game.FindPlayer(Arguments[0]);
			// Drops any pending entry for this player from Bot.AdminMsgTimers.
			bool flag3 = Bot.AdminMsgTimers.ContainsKey(toPlayer.Name);
			if (flag3)
			{
				System.Timers.Timer t;
				Bot.AdminMsgTimers.TryRemove(toPlayer.Name, out t);
			}
			// The text starts after the player, and for a yell after the duration as well.
			int txt_start = flag ? 2 : 1;
			string txt = string.Join(" ", Arguments, txt_start, Arguments.Count<string>() - txt_start);
			// The confirmation goes to the admin destination and is sent before the game request
			// is made.
			SendToIrc(IrcOutMsg.EDestType.Admin, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
			{
				(flag ? "Yell" : "Msg") + " to " + toPlayer + " sent."
			});
			bool flag5 = flag;
			if (flag5)
			{
				SendYellToGame(txt, Arguments[1], "player", toPlayer.Name);
			}
			else
			{
				SendMsgToGame(string.Concat(new object[]
				{
					"PM From (",
					GetUserMode(Msg),
					Msg.Source,
					"@IRC): ",
					txt
				}), "player", toPlayer.Name);
			}
		}

		// Sends a message or yell to a team.
		private void TMsgCmd(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData)
		{
			bool flag = FuncData.Tag == "TYell";
			// Same argument rules as PMsgCmd, with a team key in place of the player name.
			bool flag2 = (flag || Arguments.Count<string>() >= 2) && (!flag || Arguments.Count<string>() >= 3) && (!flag || Bot.IsInt(Arguments[1]));
			if (!flag2)
			{
				throw new ArgumentException();
			}
			string teamkey = Arguments[0].ToUpper();
			string teamId = TeamInfo.GetTeamId(teamkey);
			bool flag3 = teamId == "";
			if (flag3)
			{
				throw new BotException("Team was invalid, available teams are: " + Game.GetTeamString() + ".");
			}
			TeamInfo team = Game.GetTeam(teamId);
			int txt_start = flag ? 2 : 1;
			string txt = string.Join(" ", Arguments, txt_start, Arguments.Count<string>() - txt_start);
			// Only a team yell sends an IRC confirmation. A team message is sent with the sender's
			// mode and no reply.
			if (flag)
			{
				SendYellToGame(txt, Arguments[1], "team", team.IndexStr);
				SendToIrc(FuncData.MsgType, Msg, FuncData.Tag, IrcOutMsg.ETagType.Response, new string[]
				{
					"Yell to team " + team + " sent."
				});
			}
			else
			{
				object[] args = new object[]
				{
					"(",
					GetUserMode(Msg),
					Msg.Source,
					"@IRC): ",
					txt
				};
				SendMsgToGame(string.Concat(args), new string[]
				{
					"team",
					team.IndexStr
				});
			}
		}

		// Gets the mode of the user: '~', '&', '@', '%', '+', or ' ' for none.
		private char GetUserMode(IrcClient.IrcMessage Msg)
		{
			ReadOnlySet<char> userModes = null;
			// Enumerates a copy of the channel list. The channel name is compared case-sensitively
			// with the message target as received.
			foreach (IrcChannel c in new List<IrcChannel>(Bot.Irc.Channels))
			{
				bool flag = c.Name == Msg.Parameters[0];
				if (flag)
				{
					foreach (IrcUser user2 in Bot.Irc.Users)
					{
						bool flag2 = user2.NickName == Msg.Source.Name;
						if (flag2)
						{
							userModes = c.GetChannelUser(user2).Modes;
						}
					}
				}
			}
			// Checks modes in fixed priority q, a, o, h, v, so a user with both o and v gets '@'.
			bool flag4 = (userModes != null) && (userModes.Count >= 1);
			if (flag4)
			{
				bool flag5 = userModes.Contains('q');
				if (flag5)
				{
					return '~';
				}
				bool flag6 = userModes.Contains('a');
				if (flag6)
				{
					return '&';
				}
				bool flag7 = userModes.Contains('o');
				if (flag7)
				{
					return '@';
				}
				bool flag8 = userModes.Contains('h');
				if (flag8)
				{
					return '%';
				}
				bool flag9 = userModes.Contains('v');
				if (flag9)
				{
					return '+';
				}
			}
			return ' ';
		}

		// Send a message to the game.
		private void SendMsgToGame(string Msg, params string[] Dest)
		{
			// Builds the words "admin.say", text, then the destination words.
			// SendMsgToGame("hi","team","1") sends ["admin.say","hi","team","1"].
			List<string> request = new List<string>(Dest);
			request.Insert(0, Msg);
			request.Insert(0, "admin.say");
			Sock.SendRequest(request.ToArray());
		}

		// Sends a yell to the game.
		private void SendYellToGame(string Msg, string Duration, params string[] Dest)
		{
			// Inserting at 0 in reverse order gives "admin.yell", text, duration, destination.
			// Three zeros are appended to the duration, so "5" becomes "5000".
			List<string> request = new List<string>(Dest);
			request.Insert(0, Duration + "000");
			request.Insert(0, Msg);
			request.Insert(0, "admin.yell");
			Sock.SendRequest(request.ToArray());
		}
	}
}
