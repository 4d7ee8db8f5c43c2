/*
 * Exception carrying an ErrCode; the receive loop raises it with SocketErr for bad reads or
 * malformed packets.
 */
using System;

namespace BFBC2Bot
{
    
    class BfSocketException : Exception
    {
        public enum ErrCode
        {
            NonResponsive = 0,
            SocketErr
        }
        public ErrCode ErrorCode;

        public BfSocketException(ErrCode E)
        {
            ErrorCode = E;
        }
    }
}
