using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of NavigateToPositionDetailsAction use of it.
    /// </summary>
    public interface INavigateToPositionDetailsAction : IGuardedAction<IPositionDetailsPayload>
    {
    }
}
