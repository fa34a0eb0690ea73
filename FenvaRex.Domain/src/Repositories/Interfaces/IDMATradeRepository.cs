/*
 * Declares opening a DMA trade and closing a position, each answered with an ITradeOrder.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IDMATradeRepository
    {
        Task<ITradeOrder> PlaceTrade(ITradeRequest tradeRequest);
        Task<ITradeOrder> CloseTrade(IClosePositionRequest closePositionRequest);
    }
}
