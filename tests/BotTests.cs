/*
 * Drives one running bot end to end: each test sends game-server events with Type, speaks on IRC
 * as an admin with Say, and waits for what the bot sends to IRC (Irc.Lines) or to the game
 * (GameOut). xUnit builds one SharedBot for the whole collection, so every test talks to the same
 * bot and the same player list, one test after another. WaitFor returns a line containing the
 * given text, while Seen returns what has already arrived. So absence checks sit after a later
 * awaited reply or a sleep.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>
	/// One bot for the tests of its everyday jobs. "Early" joined the stand-in before the bot
	/// started, and !quitbot is switched off.
	/// </summary>
	public class SharedBot : BotHarness
	{
		/// <summary>
		/// Taken when the fixture is built; LoggingWritesBothServersMessages reads only log files
		/// written from one second before this time, which leaves out logs from earlier runs in the
		/// same folder.
		/// </summary>
		public readonly DateTime Started = DateTime.Now;

		public SharedBot() : base(false)
		{
			// Early joins before StartBot, so the bot can only learn of Early from the server's
			// state once it connects; InformationCommandsAnswer expects Early listed on US.
			Type("player.onJoin Early");
			GameOut.WaitFor("not sent");
			// With !quitbot disabled, the !quitbot sent in RulesHoldOverAllCommands gets an error
			// instead of ending the bot that the other tests still use.
			StartBot(Config("bot.cfg", "!quitbot=False"));
		}
	}

	/// <summary>
	/// xUnit creates SharedBot once for every test class in this collection and disposes it after
	/// the last one; classes in one collection do not run in parallel, so tests never overlap on
	/// the shared bot.
	/// </summary>
	[CollectionDefinition("SharedBot")]
	public class SharedBotCollection : ICollectionFixture<SharedBot>
	{
	}

	[Collection("SharedBot")]
	public class BotTests
	{
		private readonly SharedBot H;

		public BotTests(SharedBot Harness)
		{
			H = Harness;
			// xUnit builds a new BotTests for each test, so Reset runs before every test while the
			// bot and its players carry over; each test joins players under names no other test
			// uses.
			H.Reset();
		}

		/// <summary>
		/// Returns the bot's join announcement, whose 'team US' or 'team RU' text is the only place
		/// a test learns which team the bot placed the player on.
		/// </summary>
		private string Joins(string Name)
		{
			H.Type("player.onJoin " + Name);
			return H.Irc.Lines.WaitFor(Name + " has joined the game");
		}

		[Fact]
		public void GameEventsReachIrcWithColouredTags()
		{
			// \x03 with a number starts an IRC colour code and \x0F ends all formatting, so each
			// tag is coloured and the text after it is plain.
			Assert.Contains("\u00038[Join]\x0F Evan has joined the game and is now on team", Joins("Evan"));
			H.Irc.Lines.WaitFor("[TeamBalance] Team balances are now: US(");
			H.Type("player.onChat Evan \"hello all\" all");
			// All-chat goes to #public, while the team chat below is expected on #admin.
			Assert.Contains("PRIVMSG #public :\u000312[All]\x0F Evan: hello all", H.Irc.Lines.WaitFor("Evan: hello all"));
			H.Type("player.onChat Evan \"hello team\" team 2");
			Assert.Contains("PRIVMSG #admin :\u00032[Team]\x0F Evan: hello team", H.Irc.Lines.WaitFor("Evan: hello team"));
			H.Type("player.onChat Evan \"hi squad\" squad 2 3");
			// The last word of the squad chat event, 3, shows in brackets after the name as
			// Evan(3).
			H.Irc.Lines.WaitFor("[Squad] Evan(3): hi squad");
			// The kit word Demolition is reported as Engineer, and the remaining six words are
			// shown as two bracketed groups of three.
			H.Type("player.onSpawn Evan Demolition ATM-00 M1911 Garand sp_a sp_b sp_c");
			H.Irc.Lines.WaitFor("[Spawn] Evan spawned as Engineer, [ATM-00 M1911 Garand], [sp_a sp_b sp_c].");
			// The last six words are the two positions, (0,0,0) and (3,4,0); their straight-line
			// distance is sqrt(9+16) = 5, which the expected 5m shows, and 'true' shows as HS.
			H.Type("player.onKill Evan Early M1 true 0 0 0 3 4 0");
			H.Irc.Lines.WaitFor("[Kill] Evan killed Early with a M1 (HS) from a distance of 5m.");
			// Killer and victim having the same name is reported as a suicide; the empty weapon
			// word is sent quoted.
			H.Type("player.onKill Evan Evan \"\" false 0 0 0 0 0 0");
			H.Irc.Lines.WaitFor("[Kill] Evan committed suicide.");
			// Team id 1 is shown as US; the same 1 for US and 2 for RU appear in the squad, move,
			// end-round and team-message commands in the other tests.
			H.Type("player.onTeamChange Evan 1 0");
			H.Irc.Lines.WaitFor("[TeamChange] Evan changed to team US.");
			H.Type("player.onLeave Evan");
			H.Irc.Lines.WaitFor("[Leave] Evan has left the game.");
			// A clan tag given on join is put in brackets before the name in later lines,
			// including the leave message.
			H.Type("player.onJoin Cid TAG");
			H.Irc.Lines.WaitFor("(TAG)Cid (");
			H.Type("player.onLeave Cid");
			H.Irc.Lines.WaitFor("[Leave] (TAG)Cid has left the game.");
			// The bot reports the map's display name instead of the level path it is given.
			H.Type("server.onLoadingLevel Levels/MP_005");
			H.Irc.Lines.WaitFor("[Event] Server is loading map Atacama Desert.");
			H.Type("server.onLevelStarted");
			H.Irc.Lines.WaitFor("[Event] Server has finished loading map.");
			H.Type("server.onRoundOver 2");
			H.Irc.Lines.WaitFor("[Event] Team RU won this round!");
			// The balance report awaited above must not have reached #public with the TeamBalance
			// tag.
			Assert.Empty(H.Irc.Lines.Seen("#public :\u000315[TeamBalance]"));
		}

		[Fact]
		public void SquadChangesSpawnsAndDeathsShowInPlayerInfo()
		{
			// The bot picks the team, so it is read from the join line and later expectations are
			// built from it.
			string Team = Joins("Sam").Contains("team US") ? "US" : "RU";
			// Samuel also contains 'sam', so the !playerinfo sam queries below expect an exact,
			// case-ignoring match to win over partial matches rather than an error about several
			// players.
			Joins("Samuel");
			// The squad event takes the team as 1 for US or 2 for RU, then the squad number 4.
			H.Type("player.onSquadChange Sam " + (Team == "US" ? 1 : 2) + " 4");
			// No IRC line follows a squad change, so a fixed pause lets the bot take it in before
			// the query.
			Thread.Sleep(1000);
			H.Say("#public", "!playerinfo sam");
			H.Irc.Lines.WaitFor("[PlayerInfo] Class: Unknown / Team: " + Team + " / Squad: 4 /");
			// The public answer leaves out the GUID, which the #admin query below includes.
			Assert.Empty(H.Irc.Lines.Seen("GUID:"));
			H.Say("#admin", "!playerinfo sam");
			H.Irc.Lines.WaitFor("[PlayerInfo] GUID: EA_");
			H.Type("player.onSpawn Sam Recon VSS M9 Knife \"Motion Sensor\" Sprint Mortar");
			H.Irc.Lines.WaitFor("Sam spawned as Recon");
			H.Say("#public", "!playerinfo sam");
			H.Irc.Lines.WaitFor("[PlayerInfo] Class: Recon / Team: " + Team);
			H.Irc.Lines.WaitFor("[PlayerInfo] Weapons: [VSS M9 Knife]. Specs: [Motion Sensor Sprint Mortar].");
			// The suicide leaves Sam dead, so the next query shows the class as Dead rather than
			// Recon.
			H.Type("player.onKill Sam Sam \"\" false 0 0 0 0 0 0");
			H.Irc.Lines.WaitFor("Sam committed suicide.");
			H.Say("#public", "!playerinfo sam");
			H.Irc.Lines.WaitFor("[PlayerInfo] Class: Dead / Team: " + Team);
		}

		[Fact]
		public void InGameAdminCallsReachTheAdminsAndRemindThem()
		{
			Joins("Ann");
			Joins("Ben");
			// Chat starting with /admin is relayed to the admin channel, and the player gets a
			// confirmation in game.
			H.Type("player.onChat Ann \"/admin need help\" all");
			H.Irc.Lines.WaitFor("[Admin] Ann: need help");
			H.GameOut.WaitFor("admin.say \"Your message has been sent to 1 admin on IRC.\" player Ann");
			H.Type("player.onChat Ben \"/admin me too\" all");
			H.Irc.Lines.WaitFor("[Admin] Ben: me too");
			// Ben is answered with !pmsg and Ann is not, so only Ann's call gets a reminder.
			H.Say("#admin", "!pmsg ben on my way");
			H.GameOut.WaitFor("admin.say \"PM From (@admin1@IRC): on my way\" player Ben");
			// The reminder goes privately to admin1 about thirty seconds after Ann's call, so this
			// wait is given the longer limit of 45.
			H.Irc.Lines.WaitFor("PRIVMSG admin1 :\u00037[Admin]\x0F Ann sent a message to the admin channel 30 seconds ago", 45);
			// Ben called just after Ann, so his reminder would be due about now; the pause gives
			// it time to show before its absence is asserted.
			Thread.Sleep(2000);
			Assert.Empty(H.Irc.Lines.Seen("Ben sent a message"));
			// The admin call appears on IRC but must not be posted to #public.
			Assert.Empty(H.Irc.Lines.Seen("Ann: need help").Where(Line => Line.Contains("#public")));
		}

		[Fact]
		public void InformationCommandsAnswer()
		{
			H.Say("#public", "!players");
			H.Irc.Lines.WaitFor("[Players] US: Early");
			H.Say("#public", "!serverinfo");
			H.Irc.Lines.WaitFor("[ServerInfo] Map:     Panama Canal (CONQUEST)");
			H.Irc.Lines.WaitFor("[ServerInfo] Scores:  US(250) RU(300)");
			H.Say("#public", "!maplist");
			H.Irc.Lines.WaitFor("[MapList] The current maplist is: Panama Canal (2), Atacama Desert (2), Port Valdez (2).");
			H.Say("#public", "!nextmap");
			H.Irc.Lines.WaitFor("[NextMap] The next map will be: ");
			H.Say("#public", "!help");
			// !help from #public must list no admin commands; from #admin the same list includes
			// !kick and !moveplayer.
			Assert.DoesNotContain("!kick", H.Irc.Lines.WaitFor("[Help] Available commands: !help"));
			// Help for one command answers with its usage line, worded as an error.
			H.Say("#admin", "!help kick");
			H.Irc.Lines.WaitFor("[Help] Error: Usage: '!kick <player> [reason]' to kick a player.");
			H.Say("#admin", "!help");
			H.Irc.Lines.WaitFor("!kick, !moveplayer");
		}

		[Fact]
		public void MessagesReachTheGame()
		{
			Joins("Mia");
			// The double space must reach the game unchanged, so message text is passed through as
			// typed.
			H.Say("#public", "!msg hello  game");
			H.GameOut.WaitFor("admin.say \"(@admin1@IRC): hello  game\" all");
			// guest1 joins #public without voice or op; its !msg must never reach the game, which
			// the last assertion checks after the later commands have been answered.
			IrcUserClient Voiceless = H.User("guest1");
			Voiceless.Send("JOIN #public");
			// Numeric 366 ends the NAMES list the IRC server sends on join, so the guest is in the
			// channel before it speaks.
			Voiceless.Lines.WaitFor(" 366 ");
			Voiceless.Send("PRIVMSG #public :!msg from a guest");
			H.Say("#admin", "!hostmsg Server restarts soon");
			H.GameOut.WaitFor("admin.say \"Server restarts soon\" all");
			H.Say("#admin", "!pmsg mia hi there");
			H.GameOut.WaitFor("admin.say \"PM From (@admin1@IRC): hi there\" player Mia");
			H.Irc.Lines.WaitFor("[PMsg] Msg to Mia sent.");
			H.Say("#admin", "!tmsg ru go go");
			H.GameOut.WaitFor("admin.say \"(@admin1@IRC): go go\" team 2");
			H.Say("#admin", "!yell 5 look up");
			// Durations are given in seconds and sent in milliseconds: 5 becomes 5000, and 3 and 4
			// below become 3000 and 4000.
			H.GameOut.WaitFor("admin.yell \"look up\" 5000 all");
			H.Say("#admin", "!pyell mia 3 duck");
			// Only words with spaces are quoted, so one-word 'duck' goes out bare while 'look up'
			// went out quoted.
			H.GameOut.WaitFor("admin.yell duck 3000 player Mia");
			H.Say("#admin", "!tyell us 4 attack");
			H.GameOut.WaitFor("admin.yell attack 4000 team 1");
			H.Irc.Lines.WaitFor("[TYell] Yell to team US sent.");
			Assert.Empty(H.GameOut.Seen("from a guest"));
		}

		[Fact]
		public void PlayerAdminCommandsActOnPlayers()
		{
			// Team names go into commands in lower case; Other is the team Kim is not on.
			string Team = Joins("Kim").Contains("team US") ? "us" : "ru";
			string Other = Team == "us" ? "ru" : "us";
			H.Say("#admin", "!kill kim");
			// Kim has not spawned since joining, so the bot treats Kim as dead and sends nothing.
			H.Irc.Lines.WaitFor("[Kill] Error: Soldier is already dead.");
			H.Type("player.onSpawn Kim Assault a b c d e f");
			H.Irc.Lines.WaitFor("Kim spawned as Assault");
			H.Say("#admin", "!kill kim");
			H.GameOut.WaitFor("admin.killPlayer Kim");
			H.GameOut.WaitFor("admin.say \"Kim was killed by admin1@IRC.\" all");
			// Moving a player to the team they are already on is refused with an error.
			H.Say("#admin", "!moveplayer kim " + Team);
			H.Irc.Lines.WaitFor("[MovePlayer] Error: Player is already on that team.");
			H.Say("#admin", "!moveplayer kim " + Other);
			// US maps to team 1 and RU to 2.
			H.GameOut.WaitFor("admin.movePlayer Kim " + (Other == "us" ? "1" : "2") + " 0 true");
			H.Irc.Lines.WaitFor("[TeamChange] Kim changed to team " + Other.ToUpper() + ".");
			H.Say("#admin", "!kick kim camping");
			H.GameOut.WaitFor("admin.kickPlayer Kim camping");
			H.Irc.Lines.WaitFor("[Kick] Kim was kicked for: 'camping'.");
			H.Irc.Lines.WaitFor("[Leave] Kim has left the game.");
			// The kick made Kim leave, so a second kick finds no player with that name.
			H.Say("#admin", "!kick kim");
			H.Irc.Lines.WaitFor("[Kick] Error: No players found with name 'kim'.");
		}

		[Fact]
		public void RoundAndMapCommandsReachTheGame()
		{
			H.Say("#admin", "!restartround");
			H.GameOut.WaitFor("admin.restartRound");
			H.Say("#admin", "!endround");
			// With no team, !endround runs the next round; naming a team ends the round with that
			// team's id instead.
			H.GameOut.WaitFor("admin.runNextRound");
			H.Say("#admin", "!endround ru");
			H.GameOut.WaitFor("admin.endRound 2");
			H.Say("#admin", "!endround xx");
			H.Irc.Lines.WaitFor("[EndRound] Error: Team was invalid, available teams are: US, RU.");
			H.Say("#admin", "!setnextmap valdez");
			// No reply to !setnextmap is awaited, so the pause lets the change land before
			// !nextmap reads it.
			Thread.Sleep(1000);
			H.Say("#admin", "!nextmap");
			H.Irc.Lines.WaitFor("[NextMap] The next map will be: Port Valdez.");
			// 'a' occurs in Panama Canal, Atacama Desert and Port Valdez, so this lookup is
			// ambiguous, while 'valdez' above matched only one map.
			H.Say("#admin", "!setnextmap a");
			H.Irc.Lines.WaitFor("[SetNextMap] Error: More than one map found with name 'a'.");
			H.Say("#admin", "!setnextmap zzz");
			H.Irc.Lines.WaitFor("[SetNextMap] Error: No maps found with name 'zzz'.");
		}

		[Fact]
		public void BanListCommandsKeepTheBanList()
		{
			Joins("Pat");
			// The bot knows no IP for Pat yet, so banning by ip fails.
			H.Say("#admin", "!banplayer ip pat perm");
			H.Irc.Lines.WaitFor("[BanPlayer] Error: Failed to ban 'Pat', IP unknown, please try another idtype.");
			H.Type("punkBuster.onMessage \"PunkBuster Server: Player GUID Computed 0123abcd(-) (slot #1) 127.0.0.9:3659 Pat\"");
			Thread.Sleep(1000);
			H.Say("#admin", "!banplayer ip pat perm cheating");
			H.Irc.Lines.WaitFor("[BanPlayer] Banned 'Pat' by ip.");
			H.Say("#admin", "!addban name Foo 600 spam");
			H.Irc.Lines.WaitFor("[AddBan] Banlist entry 'Foo' for idtype 'name' with a duration of 600 seconds added.");
			// 'forever' is not accepted as a duration, so only the usage line comes back and the
			// list keeps two entries.
			H.Say("#admin", "!addban name Foo forever");
			H.Irc.Lines.WaitFor("[AddBan] Usage: '!addban");
			H.Say("#admin", "!banlist");
			// The two entries are Pat's ip ban and the name ban for Foo.
			H.Irc.Lines.WaitFor("[BanList] All banlist entries (2):");
			H.Irc.Lines.WaitFor("ip     127.0.0.9 perm");
			H.Say("#admin", "!banlist name fo");
			// The filter matches 'Foo' from 'fo' regardless of case.
			H.Irc.Lines.WaitFor("[BanList] Banlist name entries containing 'fo' (1):");
			H.Say("#admin", "!banlist guid");
			H.Irc.Lines.WaitFor("[BanList] There are no banlist entries for idtype guid.");
			H.Say("#admin", "!removeban name Foo");
			H.Irc.Lines.WaitFor("[RemoveBan] Banlist entry 'Foo' for idtype 'name' removed.");
			// The entry is already gone, so removing it again fails.
			H.Say("#admin", "!removeban name Foo");
			H.Irc.Lines.WaitFor("[RemoveBan] Error: ID 'Foo' not found in banlist 'name' entries.");
		}

		[Fact]
		public void SendReqShowsTheReplyWords()
		{
			H.Say("#admin", "!sendreq serverInfo");
			// !sendreq sends the given words as a request to the game server and posts the reply's
			// words on #admin.
			H.Irc.Lines.WaitFor("PRIVMSG #admin :\u00039[SendReq]\x0F Stand-in server");
		}

		[Fact]
		public void RulesHoldOverAllCommands()
		{
			// Disabled commands answer with an error even in the admin channel.
			H.Say("#admin", "!quitbot");
			H.Irc.Lines.WaitFor("[QuitBot] Error: Command '!quitbot' has been disabled in configuration.");
			// An admin command from #public draws no awaited reply; the final assertion checks,
			// after two later replies, that it never reached the game.
			H.Say("#public", "!restartround");
			// Without a name the command returns its usage, not an error.
			H.Say("#public", "!playerinfo");
			H.Irc.Lines.WaitFor("[PlayerInfo] Usage: '!playerinfo <name>' to get information about a player.");
			H.Say("#public", "!playerinfo nobody");
			H.Irc.Lines.WaitFor("[PlayerInfo] Error: No players found with name 'nobody'.");
			Assert.Empty(H.GameOut.Seen("admin.restartRound"));
		}

		[Fact]
		public void LoggingWritesBothServersMessages()
		{
			// The unknown command gives a reply to await, so the bot has handled the message
			// before the log files are read.
			H.Say("#public", "!help logcheck");
			H.Irc.Lines.WaitFor("[Help] Error: Command '!logcheck' does not exist.");
			// Log files in the Logs folder under Bin are joined into one text, keeping only those
			// written since one second before the shared bot started.
			string Log = string.Join("\n", Directory.GetFiles(Path.Combine(BotHarness.Bin, "Logs"))
				.Where(F => File.GetLastWriteTime(F) >= H.Started.AddSeconds(-1)).Select(File.ReadAllText));
			// The log must hold the IRC message and traffic in both directions with the game
			// server.
			Assert.Contains("Message: !help logcheck", Log);
			Assert.Contains("To BC2 server:", Log);
			Assert.Contains("From BC2 server:", Log);
		}
	}
}
