/*
 * A trade request naming the order to update, plus an optional close-by order id.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IUpdateTradeRequest : ITradeRequest
    {        
        int OrderId { get; }

        int? CloseByOrderId { get; }
    }
}
