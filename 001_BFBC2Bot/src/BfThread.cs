/*
 * Gives game-server threads a common base holding their socket, the shared game info and an Active
 * flag that starts true. The SendToIrc overloads wrap their arguments in an IrcOutMsg and add it
 * to Bot.MsgsToIrc rather than sending it. PrintIrcMsg writes an IRC message's fields to the
 * console.
 */
using System;

using IrcDotNet;

namespace BFBC2Bot {
	class BfThread {
		protected BfSocket Sock;
		protected GameInfo Game;
		public bool Active;

		public BfThread(BfSocket S) {
			Active = true;
			Sock = S;
			// Read once from Bot.Game at construction, so a later reassignment of Bot.Game is not
			// seen here.
			Game = Bot.Game;
		}

		protected void SendToIrc(IrcOutMsg.EDestType D, string T, IrcOutMsg.ETagType TT, params string[] M) {
			Bot.MsgsToIrc.Add(new IrcOutMsg(D, T, TT, M));
		}

		protected void SendToIrc(IrcOutMsg.EMsgType MT, IrcClient.IrcMessage IM, string T, IrcOutMsg.ETagType TT, params string[] M) {
			Bot.MsgsToIrc.Add(new IrcOutMsg(MT, IM, T, TT, M));
		}

		protected void SendToIrc(IrcOutMsg.EMsgType MT, string[] D, string T, IrcOutMsg.ETagType TT, params string[] M) {
			Bot.MsgsToIrc.Add(new IrcOutMsg(MT, D, T, TT, M));
		}

		protected void PrintIrcMsg(IrcClient.IrcMessage Message) {
			Console.WriteLine("Command: " + Message.Command);
			Console.WriteLine("Prefix:  " + Message.Prefix);
			Console.WriteLine("Sauce:   " + Message.Source);
			for (int i = 0; i < Message.Parameters.Count; i++) {
				// Null parameters are skipped, so the printed list doesn't show empty slots or
				// their positions.
				if (Message.Parameters[i] != null) Console.WriteLine("Params:  " + Message.Parameters[i]);
			}
			Console.WriteLine("\n");
		}
	}
}
