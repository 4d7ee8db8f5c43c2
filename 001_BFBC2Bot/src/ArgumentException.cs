/*
 * Exception type with only a parameterless constructor, carrying no message.
 */
using System;

using IrcDotNet;

namespace BFBC2Bot
{
    class ArgumentException : Exception
    {
        public ArgumentException() : base() {}
    }
}
