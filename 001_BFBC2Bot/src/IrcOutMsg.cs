using System.Linq;
using IrcDotNet;

namespace BFBC2Bot
{
    /// <summary>
    /// An outbound IRC message's constructor.
    /// </summary>
    class IrcOutMsg
    {
        /// <summary>
        /// These are IRC colour numbers, except White (16), which ColorText maps to 0.
        /// </summary>
        public enum EColor
        {
            Black = 1, Navy, Green, Red, Brown, Purple, Olive, Yellow, LimeGreen,
            Teal, Aqua, RoyalBlue, HotPink, DarkGray, LightGray, White
        }
        public enum EMsgType
        {
            Notice, Privmsg
        }
        public enum ETagType
        {
            /// <summary>
            /// The order is the index into Bot.Cfg.Colors in AddTag, so Colors needs one entry per
            /// value, and reordering changes the tag colours.
            /// </summary>
            Event, Join, Leave, Death, All, Team, Squad, Response, Admin, TeamChange, TeamBalance, Spawn
        }
        public enum EDestType
        {
            Admin, Pub, Both
        }
        string[] DestChannels;
        public string[] Msgs;
        public EMsgType MsgType;


        /// <summary>
        /// Msgs is the caller's array, and AddTag rewrites its elements in place.
        /// </summary>
        public IrcOutMsg(EDestType D, string T, ETagType TT, params string[] M) // Default to PRIVMSG
        {
            MsgType = EMsgType.Privmsg;
            Msgs = M;
            SetDest(D);
            AddTag(T, TT);
        }

        public IrcOutMsg(EMsgType MT, IrcClient.IrcMessage IM, string T, ETagType TT, params string[] M)
        {
            MsgType = MT;
            Msgs = M;
            // A PRIVMSG reply goes to the incoming message's first parameter, a notice to its
            // sender.
            DestChannels = new string[] {MsgType == EMsgType.Privmsg ? IM.Parameters[0] : IM.Source.ToString()};
            AddTag(T, TT);
        }

        public IrcOutMsg(EMsgType MT, string[] C, string T, ETagType TT, params string[] M)
        {
            MsgType = MT;
            Msgs = M;
            DestChannels = C;
            AddTag(T, TT);
        }

        private void AddTag(string Tag, ETagType Type)
        {
            EColor TagColor = Bot.Cfg.Colors[(int)Type];
            // With Green (3) configured, tag "Join" becomes "\x033[Join]\x0F", which is put in
            // front of every message.
            Tag = ColorText("[" + Tag + "]", TagColor);
            for (int i = 0; i < Msgs.Length; i++)
                Msgs[i] = Tag + " " + Msgs[i];
        }

        public void SetDest(EDestType Dest)
        {
            if (Dest == EDestType.Both)
                DestChannels = Bot.Cfg.Channels;
            else if (Dest == EDestType.Pub)
                DestChannels = new string[] { Bot.Cfg.PubChan };
            else if (Dest == EDestType.Admin)
                DestChannels = new string[] { Bot.Cfg.AdminChan };
        }

        public string[] GetDest()
        {
            return DestChannels;
        }


        /// <summary>
        /// Returns a bolded version of the input.
        /// </summary>
        /// <param name="Text">The text to bold.</param>
        /// <returns>A bolded string.</returns>
        public static string Bold(string Text)
        {
            return "\x02" + Text + "\x02";
        }

        /// <summary>
        /// Returns an underlined version of the input.
        /// </summary>
        /// <param name="Text">The text to underline.</param>
        /// <returns>An underlined string.</returns>
        public static string UnderLineText(string Text)
        {
            // Each word is underlined separately so spaces stay plain: "ab cd" becomes "\x1Fab\x0F
            // \x1Fcd". Text must not be empty.
            string Out = Text[0] == ' ' ? "" : "\x1F";
            Text += " ";
            for (int i = 0; i < Text.Count() - 1; i++)
            {
                Out += Text[i];
                // A space after this?
                if (Text[i] != ' ' && Text[i + 1] == ' ')
                    Out += "\x0F";
                // A space before?
                else if (Text[i] == ' ' && Text[i + 1] != ' ')
                    Out += "\x1F";
            }
            // Drops the last character: the reset after a final word, or one trailing space.
            return Out.Substring(0, Out.Count() - 1);
        }

        /// <summary>
        /// Returns a colored version of the input.
        /// </summary>
        /// <param name="Text">The text to color.</param>
        /// <param name="Color">The color.</param>
        /// <returns>A colored string.</returns>
        public static string ColorText(string Text, EColor Color)
        {
            // White (16) is IRC colour 0.
            return "\x03" + (int)Color % 16 + Text + "\x0F";
        }
    }
}
