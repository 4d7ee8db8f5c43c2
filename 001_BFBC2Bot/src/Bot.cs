/*
 * Runs the bot. Main builds the config, the logger and the two IRC message queues, then loops
 * forever. Each pass starts the IRC thread if it is not running and connects to the game server
 * through InitBfThreads, called either from the IRC client's Connected event or directly.
 * InitBfThreads opens the socket and starts the receive and send threads with fresh game state.
 * Main then blocks on RestartObj until a worker pulses it after a socket failure, tears the game
 * threads down and resets the shared flags so the next pass reconnects. All state lives in static
 * fields shared by every thread.
 */
using System;
using System.Linq;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Collections.Concurrent;
using IrcDotNet;
using IrcMessage=IrcDotNet.IrcClient.IrcMessage;

namespace BFBC2Bot
{
    class Bot
    {
        //Public static members classes
        public static Config                Cfg;
        public static DataLogger            Logger;
        public static BfSocket              Sock;
        public static GameInfo              Game;
        public static IrcClient             Irc;
        public static BlockingCollection<IrcOutMsg> MsgsToIrc;
        public static BlockingCollection<IrcMessage> MsgsFromIrc;
        /// <summary>
        /// Monitor object that Main waits on; a worker pulses it to ask for a reconnect to the game
        /// server.
        /// </summary>
        public static object                RestartObj = new Object();
        /// <summary>
        /// Per-player timers for pending in-game admin requests, keyed by player name; replaced on
        /// each connection.
        /// </summary>
        public static ConcurrentDictionary<String, System.Timers.Timer>  AdminMsgTimers;
        public static Boolean LoggedIn;
        /// <summary>
        /// Set after the first reconnect cycle. It makes InitBfThreads retry instead of exiting,
        /// and makes it post reconnect notices to IRC.
        /// </summary>
        public static Boolean BfRestarted;

        private static BfRecvThread BfRecvThreadObj = null;
        private static BfSendThread BfSendThreadObj = null;
        private static IrcThread IrcThreadObj = null;
        private static Thread BFBC2RecvThread;
        private static Thread BFBC2SendThread;
        private static Thread IrcThread;

        public static void Main(string[] args)
        {
            BfRestarted = false;

            Cfg = new Config(args);

            Logger = new DataLogger(Cfg.Logging);
            MsgsToIrc = new BlockingCollection<IrcOutMsg>();
            MsgsFromIrc = new BlockingCollection<IrcMessage>();

            while(true)
            {
                // On the first pass, or after the IRC thread stopped, a new client is built and
                // InitBfThreads is wired to its Connected event, so the game connection starts
                // only once IRC is up. Otherwise IRC is still live and the game side reconnects at
                // once.
                if(IrcThreadObj == null || !IrcThreadObj.Active)
                {
                    Irc = new IrcClient();
                    Irc.Connected += new EventHandler<EventArgs>(InitBfThreads);
                    IrcThreadObj = new IrcThread();
                    IrcThread = new Thread(new ThreadStart(IrcThreadObj.IrcLoop));
                    IrcThread.Start();
                }
                else InitBfThreads(null, null);

                // Blocks until a worker thread pulses RestartObj after losing the game socket.
                lock(RestartObj)
                    Monitor.Wait(RestartObj);

                Sock.Close();

                if(IrcThreadObj.Active) MsgsToIrc.Add(new IrcOutMsg(IrcOutMsg.EDestType.Both, 
                    "Notification", IrcOutMsg.ETagType.Event, 
                    "Lost connection to Bad Company 2 server, attempting to reconnect..."));
                // Adding a default entry gives a thread blocked taking from MsgsFromIrc an item,
                // before the game threads are joined.
                MsgsFromIrc.Add(default(IrcMessage));

                BFBC2RecvThread.Join();
                BFBC2SendThread.Join();

                // If IRC also went down, a default outgoing entry is queued before joining the IRC
                // thread, so the next pass starts a fresh one.
                if(!IrcThreadObj.Active) 
                {
                    MsgsToIrc.Add(default(IrcOutMsg));
                    IrcThread.Join();
                }

                LoggedIn = false;
                BfRestarted = true;
                // Clearing Sock makes InitBfThreads enter its connect loop on the next pass.
                Sock = null;
            }
        }

        public static void InitBfThreads(Object Sender, EventArgs E)
        {
            // Retries until a socket is created. A failure on the first connection opens the
            // config editor and exits with code 1; after a restart it posts a notice and waits 60
            // seconds before trying again.
            while(Sock == null)
            {
                try 
                { 
                    Sock = new BfSocket(Cfg.ServerAddress, Cfg.ServerPort); 
                }
                catch(BotException)
                {
                    if(BfRestarted)
                    {
                        MsgsToIrc.Add(new IrcOutMsg(IrcOutMsg.EDestType.Both, "Notification", 
                            IrcOutMsg.ETagType.Event, 
                            "Reconnect attempt failed, trying again in 60 seconds."));
                        System.Threading.Thread.Sleep(60 * 1000);
                        continue;
                    }
                    Cfg.StartConfigEditor("Failed to connect to Bad Company 2 server, " + 
                        "make sure server address and port are correct.");
                    Environment.Exit(1);
                }
            }

            if(BfRestarted)
                MsgsToIrc.Add(new IrcOutMsg(IrcOutMsg.EDestType.Both, "Notification", 
                    IrcOutMsg.ETagType.Event, "Successfully reconnected to Bad Company 2 server."));

            // Game state and admin timers are rebuilt for every connection, so nothing carries
            // over from the lost session.
            Game = new GameInfo();
            AdminMsgTimers = new ConcurrentDictionary<string, System.Timers.Timer>();

            // The event worker shares the socket and is handed to the receive thread.
            EventWorkerThread EventThreadObj = new EventWorkerThread(Sock);
            BfRecvThreadObj = new BfRecvThread(Sock, EventThreadObj);
            BfSendThreadObj = new BfSendThread(Sock);

            BFBC2RecvThread = new Thread(new ThreadStart(BfRecvThreadObj.BfRecvLoop));
            BFBC2SendThread = new Thread(new ThreadStart(BfSendThreadObj.BfSendLoop));
            BFBC2RecvThread.Start();
            BFBC2SendThread.Start();
        }

        static public bool IsInt(String IntString)
        {
            int Int;
            // Only the parse result is returned; the parsed value is discarded.
            return int.TryParse(IntString, out Int);
        }

        /// <summary>
        /// Sends the exception text as the IRC quit message, logs the stack trace, pauses 100 ms,
        /// then rethrows the same exception to the caller.
        /// </summary>
        static public void Exit(Exception Ex)
        {
            Irc.Quit(Ex.ToString());
            Logger.Log("Exception:\n" + Ex.StackTrace);
            System.Threading.Thread.Sleep(100);
            throw Ex;
        }
    }
}
