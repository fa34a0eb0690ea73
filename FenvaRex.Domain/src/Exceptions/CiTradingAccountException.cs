/*
 * Exception for trading account errors, which can be raised with or without a message.
 */
using System;

namespace FenvaRex.Domain.Exceptions
{
    public class CiTradingAccountException : Exception
    {
        public CiTradingAccountException(): base()
        {
            
        }
        
        public CiTradingAccountException(string message) : base(message)
        {
        }
    }
}
