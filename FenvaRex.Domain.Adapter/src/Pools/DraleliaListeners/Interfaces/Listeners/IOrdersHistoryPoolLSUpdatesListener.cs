/*
 * Fixes the transaction pool updates listener's item type to stop/limit order history.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners
{
    public interface IOrdersHistoryPoolLSUpdatesListener : ITransactionPoolLSUpdatesListener<IStopLimitOrderHistory>
    {
    }
}
