/*
 * Holds, for one game event, the handler to run, the IRC tag and tag type its output uses, and a
 * flag that suppresses that output.
 */
using System;
using System.Collections.Concurrent;

namespace BFBC2Bot
{
    class EventFuncData
    {
        public bool Disabled;
        public String Tag;
        public IrcOutMsg.ETagType TagType;
        public EventFunc Handler;

        public delegate void EventFunc(BfMsg Msg, EventFuncData FuncData);

        public EventFuncData(EventFunc H, String T, IrcOutMsg.ETagType TT)
        {
            Handler = H;
            Tag = T;
            TagType = TT;
            Disabled = false;
        }
    }
}
