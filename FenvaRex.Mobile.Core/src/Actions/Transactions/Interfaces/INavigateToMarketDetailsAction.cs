using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of NavigateToMarketDetailsAction use of it.
    /// </summary>
    public interface INavigateToMarketDetailsAction : IGuardedAction<INavigateToMarketDetailsParam>
    {
    }
}
