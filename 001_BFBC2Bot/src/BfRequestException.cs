/*
 * Exception subclass that carries only a message string and adds no other data.
 */
using System;

namespace BFBC2Bot
{
    class BfRequestException : Exception
    {
        public BfRequestException(String message) : base(message) { }
    }
}
