// Stand-in for the IrcDotNet client library, which NuGet here does not serve: the users,
// channels and event arguments the bot calls, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IrcDotNet.Common.Collections;

namespace IrcDotNet
{
	public class IrcUserRegistrationInfo
	{
		public string NickName { get; set; }
		public string UserName { get; set; }
		public string RealName { get; set; }
	}

	public class IrcUser
	{
		public string NickName { get; internal set; }

		public string Name
		{
			get { return NickName; }
		}

		internal IrcUser(string nickName)
		{
			NickName = nickName;
		}

		public override string ToString()
		{
			return NickName;
		}
	}

	public class IrcLocalUser : IrcUser
	{
		private readonly IrcClient client;

		/// <summary>
		/// Raised when the bot parts or is kicked from a channel.
		/// </summary>
		public event EventHandler<IrcChannelEventArgs> LeftChannel;

		internal IrcLocalUser(IrcClient client, string nickName) : base(nickName)
		{
			this.client = client;
		}

		public void SendMessage(IEnumerable<string> targets, string text)
		{
			foreach (string target in targets)
				client.SendRawMessage("PRIVMSG " + target + " :" + text);
		}

		public void SendNotice(IEnumerable<string> targets, string text)
		{
			foreach (string target in targets)
				client.SendRawMessage("NOTICE " + target + " :" + text);
		}

		internal void OnLeftChannel(IrcChannel channel)
		{
			if (LeftChannel != null)
				LeftChannel(this, new IrcChannelEventArgs(channel));
		}
	}

	public class IrcChannelUser
	{
		internal readonly HashSet<char> modes;

		public IrcUser User { get; private set; }

		/// <summary>
		/// The user's channel modes among q, a, o, h and v.
		/// </summary>
		public ReadOnlySet<char> Modes
		{
			get { lock (modes) return new ReadOnlySet<char>(new HashSet<char>(modes)); }
		}

		internal IrcChannelUser(IrcUser user, string modes)
		{
			User = user;
			this.modes = new HashSet<char>(modes);
		}
	}

	public class IrcChannel
	{
		private readonly List<IrcChannelUser> users = new List<IrcChannelUser>();

		public string Name { get; private set; }

		public IEnumerable<IrcChannelUser> Users
		{
			get { lock (users) return users.ToList(); }
		}

		internal IrcChannel(string name)
		{
			Name = name;
		}

		public IrcChannelUser GetChannelUser(IrcUser user)
		{
			lock (users)
				return users.FirstOrDefault(u => u.User == user);
		}

		internal void AddUser(IrcUser user, string modes)
		{
			RemoveUser(user);
			lock (users)
				users.Add(new IrcChannelUser(user, modes));
		}

		internal void RemoveUser(IrcUser user)
		{
			lock (users)
				users.RemoveAll(u => u.User == user);
		}

		/// <summary>
		/// Applies a MODE line: channel, changes such as "+o-v", then their arguments.
		/// </summary>
		internal void ChangeModes(IList<string> parameters)
		{
			bool adding = true;
			int argument = 2;

			// Only the users' q, a, o, h and v modes are kept; list, key and limit modes just have
			// their argument skipped, whereas IrcDotNet also keeps an IrcChannel's own modes.
			foreach (char mode in parameters[1])
			{
				if (mode == '+' || mode == '-')
					adding = mode == '+';
				else if ("qaohv".IndexOf(mode) >= 0)
				{
					string nick = parameters[argument++];
					IrcChannelUser user = Users.FirstOrDefault(u => string.Equals(u.User.NickName, nick, StringComparison.OrdinalIgnoreCase));
					if (user != null)
						lock (user.modes)
							if (adding) user.modes.Add(mode); else user.modes.Remove(mode);
				}
				else if ("beIk".IndexOf(mode) >= 0 || (mode == 'l' && adding))
					argument++;
			}
		}
	}

	/// <summary>
	/// The channels the bot is in.
	/// </summary>
	public class IrcChannelCollection : IEnumerable<IrcChannel>
	{
		private readonly IrcClient client;
		private readonly List<IrcChannel> channels = new List<IrcChannel>();

		internal IrcChannelCollection(IrcClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Joins channels given as (channel, key).
		/// </summary>
		public void Join(params Tuple<string, string>[] channelsAndKeys)
		{
			Join((IEnumerable<Tuple<string, string>>)channelsAndKeys);
		}

		public void Join(IEnumerable<Tuple<string, string>> channelsAndKeys)
		{
			client.SendRawMessage("JOIN " + string.Join(",", channelsAndKeys.Select(c => c.Item1)) + " " +
				string.Join(",", channelsAndKeys.Select(c => c.Item2)));
		}

		internal IrcChannel Get(string name)
		{
			lock (channels)
				return channels.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		internal void Add(IrcChannel channel)
		{
			lock (channels)
				channels.Add(channel);
		}

		internal void Remove(IrcChannel channel)
		{
			lock (channels)
				channels.Remove(channel);
		}

		public IEnumerator<IrcChannel> GetEnumerator()
		{
			lock (channels)
				return channels.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class IrcErrorEventArgs : EventArgs
	{
	}

	public class IrcRawMessageEventArgs : EventArgs
	{
		public IrcClient.IrcMessage Message { get; private set; }

		internal IrcRawMessageEventArgs(IrcClient.IrcMessage message)
		{
			Message = message;
		}
	}

	public class IrcChannelEventArgs : EventArgs
	{
		public IrcChannel Channel { get; private set; }

		internal IrcChannelEventArgs(IrcChannel channel)
		{
			Channel = channel;
		}
	}
}
