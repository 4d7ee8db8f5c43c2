/*
 * Starts the bot as a separate process in awkward situations and checks what it prints, asks and
 * does. The situations are no config, a foreign file, an incomplete or outdated config, a wrong
 * game password, a kick or kill on IRC, a dead game server, and the restart and quit commands.
 * Each test owns a BotHarness in a using block, so its processes and temporary folder go when it
 * ends. A bot that must answer a key prompt is started through StartBotInTerminal. Whether a
 * process runs is read from /proc/<pid>/cmdline, whose arguments are separated by NUL characters.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Tests that start, stop or cut off a bot of their own.
	/// </summary>
	public class BotProcessTests
	{
		/// <summary>
		/// The bot takes the second line as the config's version, as the "from version 0.90"
		/// message checked below shows.
		/// </summary>
		private static string OldVersion(BotHarness H)
		{
			string ConfigFile = H.Config("old.cfg");
			string[] Lines = File.ReadAllLines(ConfigFile);
			Lines[1] = "0.90";
			File.WriteAllLines(ConfigFile, Lines);
			return ConfigFile;
		}

		[Fact]
		public void ConfigProblemsOfferTheEditor()
		{
			using (BotHarness H = new BotHarness(false))
			{
				// No argument, run from the harness folder, which holds no bot config, so nothing
				// valid is found.
				H.Start("mono", Path.Combine(BotHarness.Bin, "BFBC2Bot.exe"), H.BotOut, H.Dir);
				H.BotOut.WaitFor("No valid config file specified or found.");
				H.BotOut.WaitFor("Press Y to start config editor or press N to quit.");

				string Foreign = Path.Combine(H.Dir, "foreign.cfg");
				File.WriteAllText(Foreign, "something else\n");
				H.Start("mono", "BFBC2Bot.exe " + Foreign, H.BotOut);
				H.BotOut.WaitFor("is not a valid config file, press any key to exit.");

				string ConfigFile = OldVersion(H);
				H.StartBotInTerminal(ConfigFile);
				H.BotOut.WaitFor("Specified config file is from version 0.90, current version is 1.00.");
				H.Bot.StandardInput.Write("y");
				H.Bot.StandardInput.Flush();
				// The NUL ties the editor's name to its next argument, so only an editor opened on
				// this very file matches.
				WaitUntil(true, "ConfigEditor.exe\0" + ConfigFile, "The config editor did not start on " + ConfigFile);
			}
		}

		/// <summary>
		/// Polls every 100 ms until "some process's command line contains Command" equals Running,
		/// failing with Message after 100 tries, about 10 seconds.
		/// </summary>
		private static void WaitUntil(bool Running, string Command, string Message)
		{
			for (int i = 0; Process.GetProcesses().Any(P => CommandLine(P).Contains(Command)) != Running; i++)
			{
				Assert.True(i < 100, Message);
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// A process can exit between GetProcesses and this read; its missing file gives an
		/// IOException, and "" matches nothing.
		/// </summary>
		private static string CommandLine(Process P)
		{
			try
			{
				return File.ReadAllText("/proc/" + P.Id + "/cmdline");
			}
			catch (IOException)
			{
				return "";
			}
		}

		[Fact]
		public void AnsweredNAnInvalidConfigQuitsAndAnOldOneGoesOn()
		{
			using (BotHarness H = new BotHarness(false))
			{
				string Invalid = H.Config("invalid.cfg");
				// Dropping the Nick entry, whose fields are separated by \x2 as in Config, leaves
				// the config incomplete.
				File.WriteAllLines(Invalid, File.ReadAllLines(Invalid).Where(Line => !Line.Contains("\x2Nick\x2")));
				H.StartBotInTerminal(Invalid);
				H.BotOut.WaitFor("Not all config entries are valid.");
				H.Bot.StandardInput.Write("n");
				H.Bot.StandardInput.Flush();
				WaitUntil(false, "BFBC2Bot.exe\0" + Invalid, "The bot did not quit.");

				H.StartBotInTerminal(OldVersion(H));
				H.BotOut.WaitFor("Specified config file is from version 0.90");
				H.Bot.StandardInput.Write("n");
				H.Bot.StandardInput.Flush();
				H.Irc.Lines.WaitFor("JOIN :#admin");
				H.GameOut.WaitFor("Bot connected.");
				// BotOut was never reset here, so this covers the invalid run too.
				Assert.Empty(H.BotOut.Seen("Exception"));
			}
		}

		[Fact]
		public void IrcJoinsWithKeysRejoinsAndReconnects()
		{
			using (BotHarness H = new BotHarness())
			{
				// To get back in, the bot must give the adminkey that Config puts in
				// AdminChanPass.
				H.Irc.Send("KICK #admin BC2Bot :out");
				H.Irc.Lines.WaitFor("KICK #admin BC2Bot");
				H.Irc.Lines.WaitFor("JOIN :#admin");
				// Uses the operator block that the harness appends to ngircd.conf; 381 confirms
				// operator status, which KILL needs to cut the bot off.
				H.Irc.Send("OPER tester tester");
				H.Irc.Lines.WaitFor(" 381 ");
				H.Irc.Send("KILL BC2Bot :test");
				H.BotOut.WaitFor("Disconnected from IRC server, attempting to reconnect.");
				H.Irc.Lines.WaitFor("JOIN :#public");
				H.Irc.Lines.WaitFor("[Notification] Successfully reconnected to Bad Company 2 server.");
				H.Irc.Lines.WaitFor("PRIVMSG admin1 :performed");
			}
		}

		[Fact]
		public void AWrongAdminPasswordOffersTheEditor()
		{
			using (BotHarness H = new BotHarness(false))
			{
				H.Start("mono", "BFBC2Bot.exe " + H.Config("bad.cfg", "ServerAdminPass=wrong"), H.BotOut);
				H.BotOut.WaitFor("Failed to log in to Bad Company 2 server, password is invalid.");
				H.BotOut.WaitFor("Press Y to start config editor");
			}
		}

		[Fact]
		public void ALostGameServerIsRetriedEveryMinute()
		{
			using (BotHarness H = new BotHarness())
			{
				H.Game.Kill();
				H.Irc.Lines.WaitFor("[Notification] Lost connection to Bad Company 2 server, attempting to reconnect...");
				H.Irc.Lines.WaitFor("[Notification] Reconnect attempt failed, trying again in 60 seconds.");
				H.StartGame();
				// 75 seconds, since the bot only retries after the 60 seconds it announced.
				H.Irc.Lines.WaitFor("[Notification] Successfully reconnected to Bad Company 2 server.", 75);
				H.Say("#public", "!players");
				H.Irc.Lines.WaitFor("[Players] No Players.");
			}
		}

		[Fact]
		public void RestartBotAndQuitBot()
		{
			using (BotHarness H = new BotHarness())
			{
				H.Say("#admin", "!restartbot");
				H.Irc.Lines.WaitFor("[RestartBot] Restarting...");
				H.Irc.Lines.WaitFor("QUIT");
				// The reset keeps the first bot's JOIN and QUIT lines from satisfying the waits on
				// the restarted one.
				H.Reset();
				H.Irc.Lines.WaitFor("JOIN :#admin");
				H.Say("#admin", "!quitbot");
				H.Irc.Lines.WaitFor("QUIT");
				// The restarted bot's config path starts with the harness folder, so its command
				// line matches.
				WaitUntil(false, "BFBC2Bot.exe\0" + H.Dir, "The bot did not quit.");
			}
		}

		[Fact]
		public void LoggingMakesItsFolderWhereTheBotRuns()
		{
			using (BotHarness H = new BotHarness(false))
			{
				H.Reset();
				// The absolute path runs the bot from bin/ with the harness folder as the working
				// directory, where Logs must then appear.
				H.Start("mono", Path.Combine(BotHarness.Bin, "BFBC2Bot.exe") + " " + H.Config("bot.cfg"), H.BotOut, H.Dir);
				H.Irc.Lines.WaitFor("JOIN :#admin");
				Assert.NotEmpty(Directory.GetFiles(Path.Combine(H.Dir, "Logs")));
			}
		}
	}
}
