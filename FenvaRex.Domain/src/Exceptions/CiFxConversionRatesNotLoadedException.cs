/*
 * Exception for FX conversion rates not being loaded; it passes the caller's message to
 * CiException.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiFxConversionRatesNotLoadedException : CiException
{
    public CiFxConversionRatesNotLoadedException(string message) : base(message)
    {
    }
}
