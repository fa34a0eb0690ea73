using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Domain.Exceptions;

/// <summary>
/// The server turned the order or trade down; the message is the server's.
/// </summary>
public class OrderPlacementException : CiException
{
    public OrderPlacementException(string message) : base(message)
    {
    }
}
