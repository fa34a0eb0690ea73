using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

/// <summary>
/// A trade the server turned down without filling it; the message is the server's reason.
/// </summary>
public class OrderWasNotFilled : CiException
{
    public OrderWasNotFilled(string message) : base(message)
    {
    }
}
