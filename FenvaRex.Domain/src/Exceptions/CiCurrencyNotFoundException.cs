/*
 * Exception for a currency not found; it passes the caller's message to CiException.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiCurrencyNotFoundException : CiException
{
    public CiCurrencyNotFoundException(string message) : base(message)
    {
    }
}
