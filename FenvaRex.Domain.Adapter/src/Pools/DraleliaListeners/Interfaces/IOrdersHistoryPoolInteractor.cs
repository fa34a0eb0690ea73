/*
 * Fixes the transactions pool interactor's item type to stop/limit order history.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces
{
    public interface IOrdersHistoryPoolInteractor : ITransactionsPoolInteractor<IStopLimitOrderHistory>
    {
    }
}
