/*
 * Runs the bot's IRC side. IrcLoop connects, waits until network info arrives, sends the
 * configured perform lines with any leading '/' removed, joins the admin and public channels with
 * their passwords, then forwards queued outgoing messages as PRIVMSG or NOTICE. Incoming raw
 * messages are logged, and '!' commands from the configured channels are queued on
 * Bot.MsgsFromIrc. A disconnect marks the thread inactive and pulses Bot.RestartObj; leaving a
 * channel triggers a rejoin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using IrcDotNet;

namespace BFBC2Bot
{
    class IrcThread
    {
        /// <summary>
        /// Channel name and password pairs, kept for the first join and for rejoining.
        /// </summary>
        private List<Tuple<string, string>> Channels;
        private IrcUserRegistrationInfo RegInfo;

        /// <summary>
        /// Set false when the IRC connection drops.
        /// </summary>
        public bool Active;

        public IrcThread()
        {
            Active = true;
            Channels = new List<Tuple<string, string>>();
            RegInfo = new IrcUserRegistrationInfo();

            RegInfo.NickName = Bot.Cfg.NickName;
            RegInfo.RealName = Bot.Cfg.RealName;
            RegInfo.UserName = Bot.Cfg.UserName;
        }

        public void IrcLoop()
        {
            // An empty password is replaced by a fixed non-empty string before joining.
            Channels.Add(Tuple.Create(Bot.Cfg.AdminChan, (Bot.Cfg.AdminChanPass == "") ? "dummypass" : Bot.Cfg.AdminChanPass));
            Channels.Add(Tuple.Create(Bot.Cfg.PubChan, (Bot.Cfg.PubChanPass == "") ? "dummypass" : Bot.Cfg.PubChanPass));

            // Handlers are attached before Connect so the first network-info event reaches
            // SignalConnect.
            Bot.Irc.ConnectFailed += ConnectFailed;
            Bot.Irc.Disconnected += Reconnect;
            Bot.Irc.RawMessageReceived += RecvIrcMsg;
            Bot.Irc.NetworkInformationReceived += SignalConnect;

            // Blocks until SignalConnect pulses on network info, so perform lines and joins are
            // only sent after registration. Connecting under the lock keeps the pulse from
            // coming before the wait.
            lock (this)
            {
                Bot.Irc.Connect(Bot.Cfg.IrcServer, Convert.ToInt32(Bot.Cfg.IrcPort), RegInfo);
                Monitor.Wait(this);
            }

            PerformAndJoinChans();

            while (true)
            {
                // Take blocks until a message is queued; a null message ends the loop and the
                // thread.
                IrcOutMsg Msg = Bot.MsgsToIrc.Take();

                if (Msg == null)
                    return;

                // Each line of a message is sent separately; a type other than Privmsg or Notice
                // sends nothing.
                foreach (string Line in Msg.Msgs)
                {
                    if (Msg.MsgType == IrcOutMsg.EMsgType.Privmsg)
                        Bot.Irc.LocalUser.SendMessage(Msg.GetDest(), Line);
                    else if (Msg.MsgType == IrcOutMsg.EMsgType.Notice)
                        Bot.Irc.LocalUser.SendNotice(Msg.GetDest(), Line);
                }
            }
        }

        public void ConnectFailed(object Sender, IrcErrorEventArgs E)
        {
            Bot.Cfg.StartConfigEditor("Failed to connect to IRC server '" + Bot.Cfg.IrcServer + "' at port " + Bot.Cfg.IrcPort + ".");
        }

        /// <summary>
        /// Marks the thread inactive and pulses Bot.RestartObj so whatever waits on it can restart
        /// the bot.
        /// </summary>
        public void Reconnect(object Sender, EventArgs E)
        {
            Console.WriteLine("Disconnected from IRC server, attempting to reconnect.");
            Active = false;

            lock (Bot.RestartObj)
            {
                Monitor.Pulse(Bot.RestartObj);
            }
        }

        /// <summary>
        /// Finds the left channel in Channels ignoring case and joins it again with its stored
        /// password; a channel not in the list stays left.
        /// </summary>
        public void RejoinChan(object Sender, EventArgs E)
        {
            IrcChannelEventArgs ChanE = (IrcChannelEventArgs)E;

            for (int i = 0; i < Channels.Count; i++)
            {
                if (string.Compare(Channels[i].Item1, ChanE.Channel.Name, true) == 0)
                {
                    Bot.Irc.Channels.Join(Channels[i]);
                    return;
                }
            }
        }

        public void PerformAndJoinChans()
        {
            foreach (string Line in Bot.Cfg.PerformLines)
                Bot.Irc.SendRawMessage(Line.TrimStart('/'));

            Bot.Irc.Channels.Join(Channels);
            // Attached only after the join, so rejoining covers channels left from then on.
            Bot.Irc.LocalUser.LeftChannel += RejoinChan;
        }

        public void SignalConnect(object Sender, EventArgs E)
        {
            lock (this)
            {
                Monitor.Pulse(this);
            }
        }

        public void RecvIrcMsg(object Sender, EventArgs E)
        {
            IrcClient.IrcMessage Msg = ((IrcRawMessageEventArgs)E).Message;
            // Parameters[0] is the message target, lowercased to match Cfg.Channels.
            string Source = Msg.Parameters[0].ToLower();

            Bot.Logger.LogIrcMsg(Msg);

            // Only messages whose text starts with '!' and whose target is a configured channel
            // are queued as commands; messages sent straight to the bot's nick are not.
            if (Msg.Command == "PRIVMSG" && Msg.Parameters[1].IndexOf('!') == 0 && Bot.Cfg.Channels.Contains(Source))
                Bot.MsgsFromIrc.Add(Msg);
        }
    }
}
