using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of NavigateToOrderDetailsAction use of it.
    /// </summary>
    public interface INavigateToOrderDetailsAction : IGuardedAction<IOrder>
    {
    }
}
