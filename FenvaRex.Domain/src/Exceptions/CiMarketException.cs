/*
 * Exception for market errors, carrying only a message.
 */
using System;

namespace FenvaRex.Domain.Exceptions
{
    public class CiMarketException : Exception
    {
        public CiMarketException(string message) : base(message)
        {
        }
    }
}
