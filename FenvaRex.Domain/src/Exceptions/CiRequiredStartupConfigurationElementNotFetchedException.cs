/*
 * Exception that puts a fixed phrase before the caller's text, so "X" becomes "Unable to fetch
 * required startup configuration element: X".
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiRequiredStartupConfigurationElementNotFetchedException : CiException
{
    public CiRequiredStartupConfigurationElementNotFetchedException(string message)
        : base("Unable to fetch required startup configuration element: " + message)
    {
    }
}
