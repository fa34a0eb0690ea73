using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of UpdateOrderAction use of it.
    /// </summary>
    public interface IUpdateOrderAction : IGuardedResultAction<IEditOrderViewModel, ITradeOrder>
    {
    }
}
