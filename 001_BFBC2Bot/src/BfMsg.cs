/*
 * Builds and parses the binary packets exchanged with the game server. A message is either set up
 * from fields and packed by Encode, or built from received bytes and unpacked by Decode, which
 * throws FormatException on malformed input. Each packet starts with three 32-bit integers in
 * platform byte order: flags plus sequence number, total length and word count, followed by the
 * words.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BFBC2Bot
{
    class BfMsg
    {
        public enum O
        {
            Server = 0,
            Client
        }
        public enum T
        {
            Request = 0,
            Response
        }
        /// <summary>
        /// Packet bytes; null for a message built from fields until Encode runs.
        /// </summary>
        byte[] RawData;
        public O Origin = O.Client;
        public T Type = T.Response;
        public int SeqNum = 0;
        public int Length = 0;
        public List<string> Words = new List<string>();
        private readonly byte[] Terminator = new byte[1];

        public BfMsg()
        {

        }
        public BfMsg(O Origin, T Type, int SeqNum, params string[] Words)
        {
            this.Origin = Origin;
            this.Type = Type;
            this.SeqNum = SeqNum;
            this.Words = new List<string>(Words);
        }
        public BfMsg(byte[] RawData)
        {
            this.RawData = RawData;
            Decode();
        }

        public void Encode()
        {
            byte[] WordBytes = new byte[0];
            // Origin goes in bit 31 and Type in bit 30, so a client response with SeqNum 5 gives
            // 0xC0000005.
            byte[] Header = BitConverter.GetBytes(SeqNum | (int)Origin << 31 | (int)Type << 30);
            byte[] NumWords = BitConverter.GetBytes(Words.Count);
            foreach (string Word in Words)
            {
                byte[] StringBytes = Encoding.ASCII.GetBytes(Word);
                byte[] StringLength = BitConverter.GetBytes(StringBytes.Length);
                // Each word is a 4-byte length, its ASCII bytes and a zero terminator, so "ok"
                // takes 7 bytes.
                WordBytes = AppB(WordBytes, AppB(AppB(StringLength, StringBytes), Terminator));
            }
            // Length covers the 12-byte header too, so a single word "ok" gives 19.
            Length = 12 + WordBytes.Length;
            byte[] PacketLength = BitConverter.GetBytes(Length);
            RawData = AppB(AppB(AppB(Header, PacketLength), NumWords), WordBytes);
        }
        public void Decode()
        {
            Encoding ASCII = Encoding.ASCII;
            if (RawData == null || RawData.Length < 12)
                throw new FormatException("Packet is shorter than its header.");
            uint Header = (uint)BitConverter.ToInt32(RawData, 0);
            // Each flag is masked and divided down to 0 or 1; 0xC0000005 decodes as Client,
            // Response, SeqNum 5.
            Origin = (O)((0x80000000 & Header) / 0x80000000);
            Type = (T)((0x40000000 & Header) / 0x40000000);
            SeqNum = (int)(Header - (0x80000000 * (int)Origin) - (0x40000000 * (int)Type));

            Length = BitConverter.ToInt32(RawData, 4);
            int NumWords = BitConverter.ToInt32(RawData, 8);
            if (NumWords < 0)
                throw new FormatException("Invalid word count.");
            int Offset = 12;
            Words.Clear();
            for (int i = 0; i < NumWords; i++)
            {
                if (Offset > RawData.Length - 4)
                    throw new FormatException("Word count exceeds packet size.");
                int WordLength = BitConverter.ToInt32(RawData, Offset);
                // The length field, the text and its terminator must all fit in the array, so an
                // oversized length throws instead of reading past the end.
                if (WordLength < 0 || WordLength > RawData.Length - Offset - 5)
                    throw new FormatException("Word length exceeds packet size.");
                Words.Add(ASCII.GetString(RawData, Offset + 4, WordLength));
                Offset += WordLength + 5;
            }
        }
        public byte[] GetRawData()
        {
            return RawData;
        }
        /// <summary>
        /// Returns a new array of a followed by b, leaving both inputs unchanged.
        /// </summary>
        public static byte[] AppB(byte[] a, byte[] b)
        {
            byte[] NewArray = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, NewArray, 0, a.Length);
            Buffer.BlockCopy(b, 0, NewArray, a.Length, b.Length);
            return NewArray;
        }
        public override string ToString()
        {
            string Out = "Origin:   " + ((int)Origin == 0 ? "Server" : "Client") + "\nType:     " + ((int)Type == 0 ? "Request" : "Response") + "\nSeqNum:   " + SeqNum + "\nLength:   " + Length + "\nNumWords: " + Words.Count + "\nMessage:  ";
            for (int i = 0; i < Words.Count; i++)
                Out += Words[i] + " ";
            return Out.TrimEnd();
        }
    }
}
