/*
 * Exception for a missing FX conversion rate; it passes the caller's message to CiException.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiFxConversionRateNotFoundException : CiException
{
    public CiFxConversionRateNotFoundException(string message) : base(message)
    {
    }
}
