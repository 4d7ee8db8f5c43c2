/*
 * Bot-level exception, built with or without a message text.
 */
using System;

namespace BFBC2Bot
{
    class BotException : Exception
    {
        public BotException()
            : base()
        {
        }

        public BotException(string message)
            :base(message)
        {
        }
    }
}
