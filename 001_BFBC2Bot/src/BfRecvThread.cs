/*
 * Reads packets from the server socket in a loop, stores responses for the threads waiting on
 * them, and hands other messages to the thread pool for event handling. A BfSocketException ends
 * the loop, marks the thread inactive and wakes whatever waits on Bot.RestartObj, while any other
 * exception goes to Bot.Exit.
 */
using System;
using System.Threading;

namespace BFBC2Bot
{
    class BfRecvThread : BfThread
    {
        private EventWorkerThread EWT;
        private int EWTId;
        public BfRecvThread(BfSocket S, EventWorkerThread E) : base(S)
        {
            EWT = E;
        }
        public void BfRecvLoop()
        {
            try
            {
                BfMsg Msg = null;
                // Until Bot.LoggedIn is set, each received message overwrites the previous one, so
                // only the last one reaches the dispatch below.
                while (!Bot.LoggedIn)
                    Msg = ReceiveMsg();
                while (true)
                {
                    // A message is queued only when its first word has a handler in
                    // EWT.EventFuncs, and each queued message gets the next id.
                    if (Msg != null)
                        if (EWT.EventFuncs.ContainsKey(Msg.Words[0]))
                            ThreadPool.QueueUserWorkItem(EWT.ThreadPoolCallback,
                                new EventWorkerThread.ThreadPoolParams(Msg, EWTId++));
                    Msg = ReceiveMsg();
                }
            }
            catch (BfSocketException)
            {
                Active = false;
                lock (Bot.RestartObj)
                    Monitor.Pulse(Bot.RestartObj);
            }
            catch (Exception E)
            {
                Bot.Exit(E);
            }
        }
        private BfMsg ReceiveMsg()
        {
            var Temp = new byte[8];
            Sock.Receive(Temp, 0, 8);
            // Bytes 4-7 hold the total packet length, which includes the 8 bytes already read.
            var TotalSize = BitConverter.ToInt32(Temp, 4);
            if (TotalSize < 0)
                throw new BfSocketException(BfSocketException.ErrCode.SocketErr);
            // If this is just a ping, it's 8 bytes, the whole thing has been read and we're done.
            if (TotalSize <= 8)
                return null;
            var Packet = new byte[TotalSize];
            Sock.Receive(Packet, 0, TotalSize - 8);
            BfMsg Msg;
            try
            {
                Msg = new BfMsg(BfMsg.AppB(Temp, Packet));
            }
            catch (FormatException)
            {
                throw new BfSocketException(BfSocketException.ErrCode.SocketErr);
            }

            Bot.Logger.Log("From BC2 server:\n" + Msg.ToString());
            if (Msg.Type == BfMsg.T.Response)
            {
                // TryAdd keeps the existing entry if a sequence number repeats, and PulseAll wakes
                // every waiter.
                Sock.Responses.TryAdd(Msg.SeqNum, Msg);
                lock (Sock.Responses)
                    Monitor.PulseAll(Sock.Responses);
                return null; // Responses are handled differently
            }
            return Msg;
        }
    }
}
