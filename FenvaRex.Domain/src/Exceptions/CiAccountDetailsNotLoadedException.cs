/*
 * Exception for account details not being loaded; it passes the caller's message to CiException.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiAccountDetailsNotLoadedException : CiException
{
    public CiAccountDetailsNotLoadedException(string message) : base(message)
    {
    }
}
