/*
 * Describes one IRC command: its handler delegate, reply message type, admin-only and disabled
 * flags, a tag, and usage text prefixed with "Usage: ". New entries start enabled.
 */
using IrcDotNet;

namespace BFBC2Bot
{
    class CmdFuncData
    {
        public delegate void CmdFunc(IrcClient.IrcMessage Msg, string[] Arguments, CmdFuncData FuncData);

        public string Tag;
        public string Usage;
        public CmdFunc Handler;

        public bool Disabled;
        public bool AdminOnly;

        public IrcOutMsg.EMsgType MsgType;

        public CmdFuncData(CmdFunc H, IrcOutMsg.EMsgType MT, bool A, string T, string U)
        {
            Handler = H;
            MsgType = MT;
            AdminOnly = A;
            Tag = T;
            Usage = "Usage: " + U;
            Disabled = false;
        }
    }
}
