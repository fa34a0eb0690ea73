/*
 * Exception for a user not being set; it passes the caller's message to CiException.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiUserNotSetException : CiException
{
    public CiUserNotSetException(string message) : base(message)
    {
    }
}
