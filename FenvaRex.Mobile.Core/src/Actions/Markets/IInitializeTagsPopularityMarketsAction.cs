/*
 * Declares an action on the inner tag view model of market search. It is started through
 * Initialize with the inner search parameters rather than through a guarded parameter.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// What callers of InitializeTagsPopularityMarketsAction use of it.
    /// </summary>
    public interface IInitializeTagsPopularityMarketsAction : IGuardedDataContextAction<IMarketsSearchInnerTagViewModel>
    {
        Task Initialize(IMarketsSearchInnerParams parameter);
    }
}
