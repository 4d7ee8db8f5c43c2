/*
 * Checks, without a running bot, that Config reads a file written in the editor's format and that
 * BfMsg round-trips a game-server message through its byte form.
 */
using System.IO;
using BFBC2Bot;
using Xunit;

namespace Tests
{
	public class ConfigTests
	{
		[Fact]
		public void ConfigReadsTheEditorsFormat()
		{
			// The harness is disposed after the test; here it only supplies the config writer and
			// the port Config is expected to read.
			using (BotHarness H = new BotHarness(false))
			{
				// \x3 separates the Perform commands within one value, as the expected
				// PerformLines show.
				Config Cfg = new Config(new[] { H.Config("read.cfg", "AdminChan=#Admins", "Perform=/MODE BC2Bot +i\x3/PRIVMSG a :b",
					"JoinColor=Red", "!kick=False") });
				// Channel names are stored in lower case, and Channels lists the public channel
				// before the admin one.
				Assert.Equal("#admins", Cfg.AdminChan);
				Assert.Equal(new[] { "#public", "#admins" }, Cfg.Channels);
				Assert.Equal(H.IrcPort, Cfg.IrcPort);
				Assert.Equal(new[] { "/MODE BC2Bot +i", "/PRIVMSG a :b" }, Cfg.PerformLines);
				Assert.Equal(IrcOutMsg.EColor.Red, Cfg.Colors[(int)IrcOutMsg.ETagType.Join]);
				// Tags not set in the file keep their default colour, and commands not listed stay
				// enabled.
				Assert.Equal(IrcOutMsg.EColor.Aqua, Cfg.Colors[(int)IrcOutMsg.ETagType.Event]);
				Assert.False(Cfg.Funcs["!kick"]);
				Assert.True(Cfg.Funcs["!sendreq"]);
				Assert.True(Cfg.Logging);
			}
		}

		[Fact]
		public void BfMsgEncodesARequestAndDecodesItBack()
		{
			// The message is encoded and its bytes parsed back; origin, type, sequence number 7
			// and all three words, including the one with a space, must survive.
			BfMsg Sent = new BfMsg(BfMsg.O.Client, BfMsg.T.Request, 7, "admin.say", "hello there", "all");
			Sent.Encode();
			BfMsg Got = new BfMsg(Sent.GetRawData());
			Assert.Equal(BfMsg.O.Client, Got.Origin);
			Assert.Equal(BfMsg.T.Request, Got.Type);
			Assert.Equal(7, Got.SeqNum);
			Assert.Equal(new[] { "admin.say", "hello there", "all" }, Got.Words);
			// Three bytes are too few to be a message, so parsing throws FormatException.
			Assert.Throws<System.FormatException>(() => new BfMsg(new byte[] { 1, 2, 3 }));
		}
	}
}
