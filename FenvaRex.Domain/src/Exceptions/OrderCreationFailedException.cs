using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

/// <summary>
/// An order whose streamed status ended failed (rejected or cancelled) after it was sent.
/// </summary>
public class OrderCreationFailedException : CiException
{
    public OrderCreationFailedException(string message) : base(message)
    {
    }
}
