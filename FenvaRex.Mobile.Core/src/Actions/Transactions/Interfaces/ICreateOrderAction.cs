using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of CreateOrderAction use of it.
    /// </summary>
    public interface ICreateOrderAction : IGuardedResultAction<IEditOrderViewModel, ITradeOrder>
    {
    }
}
