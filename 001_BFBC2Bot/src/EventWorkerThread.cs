/*
 * Handles events from the Bad Company 2 server. InitCmds maps each event name to a handler with
 * its IRC tag, and disables the events the config switches off. ThreadPoolCallback picks the entry
 * by the message's first word and runs it. Handlers that change Game state do so before checking
 * Disabled, so a disabled event still tracks players and teams but sends nothing to IRC. A socket
 * failure inside a handler pulses Bot.RestartObj so Main reconnects; other exceptions go to
 * Bot.Exit.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Timers;

namespace BFBC2Bot
{
    class EventWorkerThread : BfThread
    {
        /// <summary>
        /// Boxed into an object for ThreadPoolCallback; ThreadId only labels the log lines.
        /// </summary>
        public struct ThreadPoolParams
        {
            public BfMsg    Msg;
            public int      ThreadId;

            public ThreadPoolParams(BfMsg M, int T)
            {
                Msg = M;
                ThreadId = T;
            }
        };

        /// <summary>
        /// Keyed by the event name that arrives as the first word of each message.
        /// </summary>
        public Dictionary<string, EventFuncData> EventFuncs = new Dictionary<string, EventFuncData>();

        public EventWorkerThread(BfSocket S) : base(S)
        {
            InitCmds();
        }

        private void InitCmds()
        {
            EventFuncs["player.onJoin"]   = new EventFuncData(JoinEvent,   "Join",
                IrcOutMsg.ETagType.Join);
            EventFuncs["player.onLeave"]  = new EventFuncData(LeaveEvent,  "Leave", 
                IrcOutMsg.ETagType.Leave);
            EventFuncs["player.onChat"]   = new EventFuncData(ChatEvent,   "All",
                IrcOutMsg.ETagType.All);
            EventFuncs["player.onKill"]   = new EventFuncData(KillEvent,   "Kill", 
                IrcOutMsg.ETagType.Death);
            EventFuncs["player.onKicked"]   = new EventFuncData(KickEvent,   "Kick", 
                IrcOutMsg.ETagType.Event);
            EventFuncs["player.onSpawn"]  = new EventFuncData(SpawnEvent,  "Spawn",
                IrcOutMsg.ETagType.Spawn);
            EventFuncs["player.onTeamChange"] = 
                new EventFuncData(TeamChangeEvent, "TeamChange", IrcOutMsg.ETagType.TeamChange);
            EventFuncs["player.onSquadChange"] = 
                new EventFuncData(SquadChangeEvent, "SquadChange",  IrcOutMsg.ETagType.TeamChange);
            EventFuncs["server.onLoadingLevel"] = 
                new EventFuncData(LoadingLevelEvent, 
                "Event", IrcOutMsg.ETagType.Event);
            EventFuncs["server.onLevelStarted"] = 
                new EventFuncData(LevelStartedEvent, "Event",
                IrcOutMsg.ETagType.Event);
            EventFuncs["server.onRoundOver"] = 
                new EventFuncData(RoundOverEvent, "Event",   IrcOutMsg.ETagType.Event);
            EventFuncs["punkBuster.onMessage"] = 
                new EventFuncData(PunkBusterEvent, "", IrcOutMsg.ETagType.Event);

            // Events missing from the config stay enabled; only an explicit false disables one.
            foreach(KeyValuePair<string,EventFuncData> Entry in EventFuncs)
                if(Bot.Cfg.Funcs.ContainsKey(Entry.Key) && !Bot.Cfg.Funcs[Entry.Key])
                    EventFuncs[Entry.Key].Disabled = true;
        }

        public void ThreadPoolCallback(Object In)
        {
            ThreadPoolParams P = (ThreadPoolParams)In;
            // Pool threads are reused and a thread name can be set only once, so the name is kept here.
            String ThreadName = "EWT " + P.ThreadId;

            Bot.Logger.Log(ThreadName + " accepted '" + 
                String.Join(" ", P.Msg.Words.ToArray()) + "'.");
            // The handler is chosen by the event name in the first word.
            String Name = (string)P.Msg.Words[0];
            EventFuncData D = EventFuncs[Name];

            try
            {
                D.Handler(P.Msg, D);
            }
            catch(BfSocketException)
            {
                // Marks this worker inactive and wakes Main, which closes the socket and
                // reconnects.
                Active = false;
                lock(Bot.RestartObj) { Monitor.Pulse(Bot.RestartObj); }
            }
            catch(Exception e)
            {
                Bot.Exit(e);
            }

            Bot.Logger.Log(ThreadName + " finished '" + P.Msg.Words[0] + "'.");
        }

        private void PunkBusterEvent(BfMsg Msg, EventFuncData FuncData)
        {
            PlayerInfo Pl;

            // Only GUID-computed lines are used; they end with a host:port word and then the
            // player name, separated by spaces.
            if(!Msg.Words[1].Contains("Player GUID Computed")) return;

            string[] Words = Msg.Words[1].Split(' ');
            string Name = Words.Last().TrimEnd('\n');
            // The second-to-last word is host:port; only the part before the first colon is kept.
            string Ip = Words[Words.Count() - 2].Split(':').First();

            if(Game.GetPlayer(Name, out Pl, false)) Pl.Ip = Ip;
        }

        private void JoinEvent(BfMsg Msg, EventFuncData FuncData)
        {
            String Name = Msg.Words[1];

            // The player is added even when the event is disabled, so later events can find it.
            PlayerInfo Pl = Game.AddPlayer(Name);

            Game.UpdatePlayerList("player", Msg.Words[1]);
            if(!FuncData.Disabled)
            {
                SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, 
                    FuncData.TagType, Pl + " has joined the game and is now on team " + Pl.Team + ".");

                SendToIrc(IrcOutMsg.EDestType.Admin, "TeamBalance", 
                    IrcOutMsg.ETagType.TeamBalance, "Team balances are now: " + Game.GetTeamBalances() + ".");
            }
        }

        private void LeaveEvent(BfMsg Msg, EventFuncData FuncData)
        {
            PlayerInfo Pl;

            String Name = Msg.Words[1];

            Game.GetPlayer(Name, out Pl, false);
            Pl.RemoveFromGame();

            if(!FuncData.Disabled)
            {
                SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, 
                    FuncData.TagType, Pl + " has left the game.");
                SendToIrc(IrcOutMsg.EDestType.Admin, "TeamBalance", 
                    IrcOutMsg.ETagType.TeamBalance, "Team balances are now: " + Game.GetTeamBalances() + ".");
            }
        }

        private void ChatEvent(BfMsg Msg, EventFuncData FuncData)
        {
            //Check if player wants to execute command
            if(Msg.Words[2][0] == '/') HandleInGameCmd(Msg);
            else if(!FuncData.Disabled) HandleChat(Msg, FuncData);
        }

        private void KillEvent(BfMsg Msg, EventFuncData FuncData)
        {
            PlayerInfo Killer, Victim;

            // Kills attributed to Server change no player stats and send nothing.
            if(Msg.Words[1] == "Server") return;

            Game.GetPlayer(Msg.Words[1], out Killer, true);
            Game.GetPlayer(Msg.Words[2], out Victim, true);

            // A kill is credited only when killer and victim are different objects; the victim's
            // death is recorded in every case.
            if(!Object.ReferenceEquals(Killer, Victim)) Killer.GotKill();
            Victim.Died();

            if(!FuncData.Disabled)
            {
                String Weapon = (string)Msg.Words[3];
                // Words[3] is the weapon and Words[4] a true/false headshot flag; bool.Parse
                // throws on any other text.
                String HeadShot = bool.Parse(Msg.Words[4]) ? "(HS)" : "";

                // The suicide text omits the weapon when Words[3] is empty.
                if(Killer.Name == Victim.Name)
                    SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, FuncData.TagType,
                            Victim + " committed suicide" + 
                            (Weapon == "" ? "" : " with a " + Weapon) + ".");
                else
                    SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, FuncData.TagType,
                            Killer + " killed " + Victim + " with a " + 
                            Weapon + " " + HeadShot +
                            " from a distance of " + GetKillDistance(Msg) + "m.");
            }
        }

        private void KickEvent(BfMsg Msg, EventFuncData FuncData)
        {
            if(!FuncData.Disabled)
                SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, FuncData.TagType,
                    Msg.Words[1] + " was kicked for: '" + Msg.Words[2] + "'.");
        }

        private void SpawnEvent(BfMsg Msg, EventFuncData FuncData)
        {
            PlayerInfo Pl;
            String Name = Msg.Words[1];

            Game.GetPlayer(Name, out Pl, false);
            // Spawn details are stored before the Disabled check, so player info stays current.
            Pl.UpdateSpawnInfo(Msg.Words.ToArray());

            if(!FuncData.Disabled)
            {
                SendToIrc(IrcOutMsg.EDestType.Admin, FuncData.Tag, FuncData.TagType, 
                    Pl + " spawned as " + Pl.Kit + ", [" + Pl.WeaponString + "], [" + Pl.SpecString + "].");
            }
        }

        private void TeamChangeEvent(BfMsg Msg, EventFuncData FuncData)
        {
            PlayerInfo Pl = null;

            String Name = Msg.Words[1];

            // The squad update runs first, so Pl.Team already holds the new team when the message
            // is built.
            SquadChangeEvent(Msg, FuncData);

            if(!FuncData.Disabled && Game.GetPlayer(Name, out Pl, true))
            {
                SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, FuncData.TagType,
                    Pl + " changed to team " + Pl.Team + ".");

                SendToIrc(IrcOutMsg.EDestType.Admin, "TeamBalance", 
                    IrcOutMsg.ETagType.TeamBalance, "Team balances are now: " + Game.GetTeamBalances() + ".");
            }
        }

        private void SquadChangeEvent(BfMsg Msg, EventFuncData FuncData)
        {
            PlayerInfo Pl;
            String Name = (string)Msg.Words[1];
            String TeamS = (string)Msg.Words[2];
            String SquadS = (string)Msg.Words[3];

            // Words[2] is the team id and Words[3] the squad; players not found are skipped.
            if(Game.GetPlayer(Name, out Pl, true))
            {
                TeamInfo Team = Game.GetTeam(TeamS);

                Pl.UpdateTeamAndSquad(Team, SquadS);
            }
        }

        private void LoadingLevelEvent(BfMsg Msg, EventFuncData FuncData)
        {
            if(!FuncData.Disabled)
                SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, FuncData.TagType,
                    "Server is loading map " + MapInfo.GetMapName(Msg.Words[1]) + ".");
        }

        private void LevelStartedEvent(BfMsg Msg, EventFuncData FuncData)
        {
            // The game transition runs whether or not the event is reported.
            Game.ProcessGameTransition();

            if(!FuncData.Disabled)
                SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, FuncData.TagType,
                    "Server has finished loading map.");
        }
        
        private void RoundOverEvent(BfMsg Msg, EventFuncData FuncData)
        {
            // Words[1] is the winning team id, looked up as a team for its text.
            if(!FuncData.Disabled)
                SendToIrc(IrcOutMsg.EDestType.Both, FuncData.Tag, FuncData.TagType,
                    "Team " + Game.GetTeam(Msg.Words[1]) + " won this round!");
        }

        private void HandleChat(BfMsg Msg, EventFuncData FuncData)
        {
            IrcOutMsg.EDestType Dest;
            IrcOutMsg.ETagType  Tag;
            String Name = Msg.Words[1];
            String Text = Msg.Words[2];
            String Scope = Msg.Words[3];
            string Type;

            // Chat scoped to a single player is not relayed.
            if(Scope == "player") return;

            if(Name != "Server") 
            {
                PlayerInfo Pl;
                Game.GetPlayer(Name, out Pl, false);
                Name = Pl.ToString();
            }
            // Chat to all goes to both destinations; any other scope goes only to admins.
            Dest = Scope == "all" ? IrcOutMsg.EDestType.Both : IrcOutMsg.EDestType.Admin;
            // The scope word is parsed case-insensitively as a tag type, so it must match a member
            // name or Enum.Parse throws. Type capitalises it, e.g. "squad" becomes "Squad".
            Tag = (IrcOutMsg.ETagType)Enum.Parse(typeof(IrcOutMsg.ETagType), Scope, true);
            Type = char.ToUpper(Scope[0]) + Scope.Substring(1);

            // Squad chat appends Words[5] in parentheses after the sender's name.
            if(Scope == "squad") Name = Name + "(" + (string)Msg.Words[5] + ")";

            SendToIrc(Dest, Type, Tag, Name + ": " + Text);
        }

        /// <summary>
        /// Reads one framed packet: an 8-byte header whose bytes 4 to 7 hold the total packet size,
        /// then the rest of the packet. Example: a size of 20 reads 12 more bytes. Responses are
        /// stored in Sock.Responses by sequence number, and all waiters on that dictionary are
        /// woken. Null is returned for responses and for header-only packets, so only events come
        /// back.
        /// </summary>
        private BfMsg ReceiveMsg()
        {
            int MsgSize;
            Byte[] Header = new Byte[8];
            Byte[] Body;

            Sock.Receive(Header, 0, 8);   //Get header
            // BitConverter reads the size in the machine's byte order.
            MsgSize = BitConverter.ToInt32(Header, 4);  //Get total message size
            Body = new Byte[MsgSize];

            if(MsgSize <= 8) return null;  //Message was only the header

            Sock.Receive(Body, 0, MsgSize - 8);   //Get remaining message bytes
            BfMsg R = new BfMsg( BfMsg.AppB(Header, Body) );

            Bot.Logger.Log("Receiving:\n" + R.ToString());

            if(R.Type == BfMsg.T.Response)
            {
                Sock.Responses.TryAdd( R.SeqNum, R );
                lock(Sock.Responses) { Monitor.PulseAll(Sock.Responses); }
                return null;
            }

            return R;
        }

        /// <summary>
        /// Euclidean distance between the killer position in Words[5..7] and the victim position in
        /// Words[8..10], truncated to whole units. Example: (0,0,0) and (3,4,12) give
        /// sqrt(9+16+144) = 13.
        /// </summary>
        private int GetKillDistance(BfMsg Msg)
        {
            int[] KillerPos = new int[] { Convert.ToInt32(Msg.Words[5]), 
                Convert.ToInt32(Msg.Words[6]), Convert.ToInt32(Msg.Words[7]) };
            int[] VictimPos = new int[] { Convert.ToInt32(Msg.Words[8]), 
                Convert.ToInt32(Msg.Words[9]), Convert.ToInt32(Msg.Words[10]) };

            return (int)Math.Sqrt(
                Math.Pow(KillerPos[0] - VictimPos[0], 2) + 
                Math.Pow(KillerPos[1] - VictimPos[1], 2) +
                Math.Pow(KillerPos[2] - VictimPos[2], 2));
        }

        /// <summary>
        /// The command is the first word of the chat text, lowercased, so "/Admin" also matches;
        /// unknown commands are ignored.
        /// </summary>
        private void HandleInGameCmd(BfMsg Msg)
        {
            String[] Words = Msg.Words[2].Split(' ');
            String Command = Words.First().ToLower();

            switch(Command)
            {
                case "/admin":
                    AdminInGameCmd(Msg);
                    break;
            }
        }

        /// <summary>
        /// Relays the player's text to the admin channel and starts a one-shot 30-second reminder
        /// unless one is already pending for that player. It then tells the player how many admins
        /// are on IRC.
        /// </summary>
        private void AdminInGameCmd(BfMsg Msg)
        {
            String Name = Msg.Words[1];
            string[] Admins = GetAdminNicks();
            String Feedback;
            System.Timers.Timer Timer;

            // A player who sends again before the timer fires keeps the original timer, so at most
            // one reminder is pending per name.
            if(!Bot.AdminMsgTimers.ContainsKey(Name))
            {
                Timer = new System.Timers.Timer(30 * 1000);
                // With AutoReset false the timer fires once.
                Timer.AutoReset = false;
                Timer.Start();
                Timer.Elapsed += new ElapsedEventHandler(AdminMsgTimerElapsed);
                Bot.AdminMsgTimers[Name] = Timer;
            }

            // Substring(7) drops "/admin " (six characters plus the space), e.g. "/admin help"
            // sends "help"; a bare "/admin" sends an empty message.
            SendToIrc(IrcOutMsg.EDestType.Admin, "Admin", IrcOutMsg.ETagType.Admin, 
                    Name + ": " + (Msg.Words[2].Length > 7 ? Msg.Words[2].Substring(7) : ""));

            // Example: two admins give "sent to 2 admins", while one gives "1 admin".
            if(Admins.Length == 0)
                Feedback = "There are no admins currently on IRC.";
            else
                Feedback = "Your message has been sent to " + Admins.Length +
                    " admin" + (Admins.Length == 1 ? "" : "s") + " on IRC.";

            SendMsgToGame(Feedback, "player", Name);
        }

        /// <summary>
        /// Finds the dictionary entry holding the timer that fired and privately messages every
        /// admin nick a reminder naming the player. It then removes the entry, so the player's next
        /// /admin starts a new timer.
        /// </summary>
        private void AdminMsgTimerElapsed(Object Sender, EventArgs Args)
        {
            System.Timers.Timer AttachedTimer = (System.Timers.Timer)Sender;

            foreach(KeyValuePair<string,System.Timers.Timer> Entry in Bot.AdminMsgTimers)
            {
                if(Entry.Value == AttachedTimer)
                {
                    System.Timers.Timer RemovedTimer;

                    SendToIrc(IrcOutMsg.EMsgType.Privmsg, GetAdminNicks(), "Admin", 
                        IrcOutMsg.ETagType.Admin, Entry.Key + 
                        " sent a message to the admin channel 30 seconds ago and has not yet received a reply.");
                    Bot.AdminMsgTimers.TryRemove(Entry.Key, out RemovedTimer);
                    break;
                }
            }
        }

        private string[] GetAdminNicks()
        {
            List<string> AdminNicks = new List<string>();

            // Channels is copied before iterating. The channel name is lowercased before
            // comparing, so a match needs AdminChan in lower case.
            foreach(var C in new List<IrcDotNet.IrcChannel>(Bot.Irc.Channels))
            {
                if(C.Name.ToLower() == Bot.Cfg.AdminChan)
                    foreach(var U in C.Users)
                        AdminNicks.Add(U.User.NickName);
            }

            // The bot's own nick is removed so it is not counted as an admin; List.Remove drops
            // only the first match.
            AdminNicks.Remove(Bot.Cfg.NickName);

            return AdminNicks.ToArray();
        }

        /// <summary>
        /// Builds an admin.say request from the command, the text, then the target words, e.g.
        /// admin.say, &lt;text&gt;, player, &lt;name&gt;.
        /// </summary>
        private void SendMsgToGame(String Msg, params String[] Dest)
        {
            List<String> MsgList = new List<string>(Dest);
            MsgList.Insert(0, Msg);
            MsgList.Insert(0, "admin.say");

            Sock.SendRequest(MsgList.ToArray());
        }
    }
}
