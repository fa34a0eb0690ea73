/*
 * Parameterless CiException subclass whose message is always the fixed text in ExceptionMessage,
 * so callers supply nothing.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

public class CiInterestingItemsNotLoadedException : CiException
{
    private const string ExceptionMessage = "Failed to load interesting items";

    public CiInterestingItemsNotLoadedException() : base(ExceptionMessage)
    {
    }
}
