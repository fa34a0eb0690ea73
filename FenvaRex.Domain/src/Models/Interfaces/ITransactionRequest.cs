/*
 * Declares the fields every trade or order request shares: market, direction, quantity, position
 * method, source, reference, request type and stop-limit parts.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.Enums;

    public interface ITransactionRequest : IStopLimitHolder
    {        
        IMarket Market { get; }

        Direction Direction { get; }
        decimal Quantity { get; }

        PositionMethod PositionMethod { get; }

        string Source { get; }
        string OrderReference { get; }
        RequestType RequestType { get; }
    }
}
