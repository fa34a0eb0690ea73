using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Orders.Interfaces
{
    /// <summary>
    /// What callers of CancelOrderAction use of it.
    /// </summary>
    public interface ICancelOrderAction : IGuardedResultAction<IOrder, ITradeOrder>
    {
    }
}
