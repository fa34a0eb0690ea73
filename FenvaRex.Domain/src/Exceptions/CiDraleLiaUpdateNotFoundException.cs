/*
 * Exception for a missing update; it passes the caller's message straight to CiException.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiDraleLiaUpdateNotFoundException : CiException
{
    public CiDraleLiaUpdateNotFoundException(string message) : base(message)
    {
    }
}
