/*
 * Markets view model base plus a read-only market prepare parameter.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMarketsViewModel : IMarketsViewModelBase
    {
        IMarketPrepareParam MarketPrepareParam { get; }
    }
}
