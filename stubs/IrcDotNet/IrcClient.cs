// Stand-in for the IrcDotNet client library, which NuGet here does not serve: only the members
// the bot calls, written from those callers, doing the real work over TCP with an IRC server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IrcDotNet
{
	public class IrcClient
	{
		/// <summary>
		/// One line from the server. Parameters always holds 15 entries, unused ones null.
		/// </summary>
		public struct IrcMessage
		{
			public string Prefix;
			public string Command;
			public IList<string> Parameters;
			public IrcUser Source;
		}

		private readonly Dictionary<string, IrcUser> users = new Dictionary<string, IrcUser>(StringComparer.OrdinalIgnoreCase);
		private readonly object writeLock = new object();
		private StreamWriter writer;

		public event EventHandler<EventArgs> Connected;
		public event EventHandler<IrcErrorEventArgs> ConnectFailed;
		public event EventHandler<EventArgs> Disconnected;
		public event EventHandler<IrcRawMessageEventArgs> RawMessageReceived;
		public event EventHandler<EventArgs> NetworkInformationReceived;

		public IrcLocalUser LocalUser { get; private set; }
		public IrcChannelCollection Channels { get; private set; }

		public IEnumerable<IrcUser> Users
		{
			get { lock (this) return users.Values.ToList(); }
		}

		public IrcClient()
		{
			Channels = new IrcChannelCollection(this);
		}

		/// <summary>
		/// Returns at once; connecting, registering and reading go on in the background.
		/// </summary>
		public void Connect(string host, int port, IrcUserRegistrationInfo info)
		{
			LocalUser = new IrcLocalUser(this, info.NickName);
			users[info.NickName] = LocalUser;
			new Thread(() => Run(host, port, info)) { IsBackground = true }.Start();
		}

		public void Quit(string comment)
		{
			SendRawMessage("QUIT :" + comment);
		}

		public void SendRawMessage(string line)
		{
			lock (writeLock)
			{
				try
				{
					if (writer != null)
						writer.WriteLine(line);
				}
				catch (IOException) { }
				catch (ObjectDisposedException) { }
			}
		}

		private void Run(string host, int port, IrcUserRegistrationInfo info)
		{
			TcpClient client;
			StreamReader reader;

			try
			{
				client = new TcpClient(host, port);
			}
			catch (SocketException)
			{
				if (ConnectFailed != null) ConnectFailed(this, new IrcErrorEventArgs());
				return;
			}

			reader = new StreamReader(client.GetStream(), Encoding.UTF8);
			writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
			SendRawMessage("NICK " + info.NickName);
			SendRawMessage("USER " + info.UserName + " 0 * :" + info.RealName);

			// Connected's handler may block for long, so it runs beside the reading loop.
			new Thread(() => { if (Connected != null) Connected(this, EventArgs.Empty); }).Start();

			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
					if (line != "")
						Receive(Parse(line));
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }

			client.Close();
			if (Disconnected != null) Disconnected(this, EventArgs.Empty);
		}

		private IrcMessage Parse(string line)
		{
			IrcMessage msg = new IrcMessage();
			string trailing = null;

			if (line[0] == ':')
			{
				int space = line.IndexOf(' ');
				msg.Prefix = line.Substring(1, space - 1);
				line = line.Substring(space + 1);
				string nick = msg.Prefix.Split('!')[0];
				lock (this)
					msg.Source = users.ContainsKey(nick) ? users[nick] : new IrcUser(nick);
			}

			int colon = line.IndexOf(" :");
			if (colon >= 0)
			{
				trailing = line.Substring(colon + 2);
				line = line.Substring(0, colon);
			}

			List<string> words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
			msg.Command = words[0].ToUpper();
			words.RemoveAt(0);
			if (trailing != null)
				words.Add(trailing);
			while (words.Count < 15)
				words.Add(null);
			msg.Parameters = words.AsReadOnly();
			return msg;
		}

		/// <summary>
		/// Keeps channels, their users and modes up to date, then raises the events.
		/// </summary>
		private void Receive(IrcMessage msg)
		{
			IList<string> p = msg.Parameters;
			IrcUser source = msg.Source;
			// The channel a JOIN, MODE or NAMES reply is about, if the bot is in it.
			IrcChannel named = Channels.Get(msg.Command == "353" ? p[2] : p[0] ?? "");
			List<IrcChannel> left = new List<IrcChannel>();

			lock (this)
			{
				switch (msg.Command)
				{
					case "PING":
						SendRawMessage("PONG :" + p[0]);
						break;
					case "433":
						// The nick is still taken, as by the bot that is restarting: ask again.
						Thread.Sleep(1000);
						SendRawMessage("NICK " + LocalUser.NickName);
						break;
					case "JOIN":
						if (source == LocalUser)
							Channels.Add(new IrcChannel(p[0]));
						else if (named != null)
						{
							users[source.NickName] = source;
							named.AddUser(source, "");
						}
						break;
					case "353":
						// NAMES reply: nick, channel type, channel, then nicks with mode prefixes.
						if (named == null)
							break;
						foreach (string entry in p[3].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
						{
							string nick = entry.TrimStart('~', '&', '@', '%', '+');
							string modes = new string(entry.Substring(0, entry.Length - nick.Length).Select(c => "qaohv"["~&@%+".IndexOf(c)]).ToArray());
							if (!users.ContainsKey(nick))
								users[nick] = new IrcUser(nick);
							named.AddUser(users[nick], modes);
						}
						break;
					case "PART":
						Leave(p[0], source, left);
						break;
					case "KICK":
						if (users.ContainsKey(p[1]))
							Leave(p[0], users[p[1]], left);
						break;
					case "QUIT":
						foreach (IrcChannel channel in Channels)
							channel.RemoveUser(source);
						users.Remove(source.NickName);
						break;
					case "NICK":
						if (users.Remove(source.NickName))
							users[p[0]] = source;
						source.NickName = p[0];
						break;
					case "MODE":
						if (named != null)
							named.ChangeModes(p);
						break;
				}
			}

			if (msg.Command == "005" && NetworkInformationReceived != null)
				NetworkInformationReceived(this, EventArgs.Empty);
			if (RawMessageReceived != null)
				RawMessageReceived(this, new IrcRawMessageEventArgs(msg));
			foreach (IrcChannel channel in left)
				LocalUser.OnLeftChannel(channel);
		}

		private void Leave(string name, IrcUser user, List<IrcChannel> left)
		{
			IrcChannel channel = Channels.Get(name);

			if (channel == null)
				return;
			if (user == LocalUser)
			{
				Channels.Remove(channel);
				left.Add(channel);
			}
			else
				channel.RemoveUser(user);

			// Users who share no channel with the bot any more are forgotten.
			foreach (IrcUser known in users.Values.ToList())
				if (known != LocalUser && !Channels.Any(c => c.GetChannelUser(known) != null))
					users.Remove(known.NickName);
		}
	}
}
