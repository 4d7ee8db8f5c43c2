/*
 * Keeps one blocking TCP connection to the game server and moves bytes and request/reply messages
 * over it. Send and Receive each loop until the whole buffer is moved, retrying transient socket
 * errors, and give up after 3000 ms. SendRequest gives each request a sequence number, drops empty
 * words, encodes, logs and sends it, then waits up to 5000 ms for a reply stored under that number
 * in Responses. A reply whose first word is not "OK" is raised as a BfRequestException.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace BFBC2Bot
{
    class BfSocket
    {
        /// <summary>
        /// Milliseconds: SocketTimeOut limits one whole Send or Receive call, SendReqTimeOut limits
        /// the wait for a reply in SendRequest.
        /// </summary>
        private const int SocketTimeOut = 3000, SendReqTimeOut = 5000;

        /// <summary>
        /// Separate locks let one thread send while another receives, and keep each direction's
        /// bytes from interleaving.
        /// </summary>
        private object ReadLock, WriteLock;

        /// <summary>
        /// Replies keyed by sequence number. Nothing in this class adds to it; SendRequest waits
        /// for another thread to store a reply under its number and pulse this object.
        /// </summary>
        public ConcurrentDictionary<int, BfMsg> Responses;
        private Socket socket;
        private int SeqNum;

        /// <summary>
        /// Any connect failure closes the client and becomes a BotException, dropping the original
        /// error.
        /// </summary>
        public BfSocket(string ServerIP, int ServerPort)
        {
            TcpClient Client = new TcpClient();

            ReadLock = new object();
            WriteLock = new object();
            
            try
            {
                Client.Connect(ServerIP, ServerPort);
            }
            catch (Exception)
            {
                Client.Close();
                throw new BotException();  
            }
            
            socket = Client.Client;

            socket.Blocking = true;

            Responses = new ConcurrentDictionary<int, BfMsg>();

            SeqNum = 0;
        }

        public void Close()
        {
            lock (this)
            {
                socket.Close();
            }
        }

        /// <summary>
        /// Locks on this, the same object Close locks, so numbers are handed out one at a time,
        /// starting at 0; the old value is returned before the increment.
        /// </summary>
        private int IncrementSeqNum()
        {
            lock (this)
            {
                return SeqNum++;
            }
        }

        /// <summary>
        /// A socket send may move fewer bytes than asked, so the loop resumes at Offset + Count:
        /// with Size 100 and a first send of 60, the next call sends 40 bytes from Offset + 60.
        /// </summary>
        public void Send(byte[] Buffer, int Offset, int Size)
        {
            lock (WriteLock)
            {
                Stopwatch Watch = new Stopwatch();
                int Count = 0;

                Watch.Start();

                do
                {
                    // Checked before each attempt, so the whole call, retries included, fails once
                    // it is past 3000 ms.
                    if (Watch.ElapsedMilliseconds > SocketTimeOut)
                        throw new BfSocketException(BfSocketException.ErrCode.SocketErr);

                    try
                    {
                        Count += socket.Send(Buffer, Offset + Count, Size - Count, 0);
                    }
                    catch (SocketException E)
                    {
                        // These errors are taken as transient: wait 30 ms and try again; any other
                        // socket error ends the call.
                        if (E.SocketErrorCode == SocketError.WouldBlock ||
                            E.SocketErrorCode == SocketError.IOPending ||
                            E.SocketErrorCode == SocketError.NoBufferSpaceAvailable)
                            Thread.Sleep(30);
                        else
                            throw new BfSocketException(BfSocketException.ErrCode.SocketErr);
                    }
                }
                while (Count < Size);

                
            }
        }

        /// <summary>
        /// Fills exactly Size bytes or throws; a Receive that returns 0 adds nothing, so the loop
        /// keeps going until the 3000 ms limit throws.
        /// </summary>
        public void Receive(byte[] Buffer, int Offset, int Size)
        {
            lock (ReadLock)
            {
                Stopwatch Watch = new Stopwatch();
                int Count = 0;

                Watch.Start();

                do
                {
                    if (Watch.ElapsedMilliseconds > SocketTimeOut)
                        throw new BfSocketException(BfSocketException.ErrCode.SocketErr);

                    try
                    {
                        Count += socket.Receive(Buffer, Offset + Count, Size - Count, 0);
                    }
                    catch (SocketException E)
                    {
                        if (E.SocketErrorCode == SocketError.WouldBlock ||
                            E.SocketErrorCode == SocketError.IOPending ||
                            E.SocketErrorCode == SocketError.NoBufferSpaceAvailable)
                            Thread.Sleep(30);
                        else
                            throw new BfSocketException(BfSocketException.ErrCode.SocketErr);
                    }
                    catch (ObjectDisposedException)
                    {
                        // Closed by Bot.Main to restart the connection.
                        throw new BfSocketException(BfSocketException.ErrCode.SocketErr);
                    }
                }
                while (Count < Size);
            }
        }

        public BfMsg SendRequest(params string[] Words)
        {
            // The number is taken before sending so the reply can be matched to this request.
            int SeqNrn = IncrementSeqNum();
            BfMsg Response = null;

            List<string> WordList = new List<string>(Words);

            // Remove drops one empty string per call, so the loop ends once every empty word is
            // gone.
            while (WordList.Remove(""))
                ;

            Words = WordList.ToArray();

            SendMsg(new BfMsg(BfMsg.O.Client, BfMsg.T.Request, SeqNrn, Words));

            Stopwatch Watch = new Stopwatch();

            Watch.Start();

            // Each pass removes the reply if present; otherwise it waits on Responses for a pulse
            // or the remaining time. Example: after 1200 ms the wait is at most 3800 ms.
            while (Responses.TryRemove(SeqNrn, out Response) == false)
            {
                lock (Responses)
                {
                    int TimeOut = SendReqTimeOut - (int)Watch.ElapsedMilliseconds;
                    
                    if (Watch.ElapsedMilliseconds > SendReqTimeOut)
                        throw new BfSocketException(BfSocketException.ErrCode.NonResponsive);

                    Monitor.Wait(Responses, TimeOut);
                }
            }

            // The first reply word is the status; anything but "OK" is raised with that word.
            if (Response.Words[0] != "OK")
                throw new BfRequestException(Response.Words[0]);
            
            return Response;
        }

        public void SendMsg(BfMsg Msg)
        {
            // Encode must run before GetRawData and Length so both reflect the current words.
            Msg.Encode();

            Bot.Logger.Log("To BC2 server:\n" + Msg.ToString());
            Send(Msg.GetRawData(), 0, Msg.Length);
        }
    }
}
