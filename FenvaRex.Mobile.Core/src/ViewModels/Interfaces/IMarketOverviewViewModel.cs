/*
 * Contract for a market overview screen prepared with overview parameters. It owns a market PO and
 * holds a settable direction selection. It exposes tabs, a fullscreen chart PO and the selected
 * collection item, and offers an async command for a more-actions menu.
 */
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMarketOverviewViewModel : IViewModelBase<IMarketOverviewPrepareParams>, IMarketPOOwner
    {
        IMarketDirectionSelectionPO MarketDirectionSelection { get; set; }
        IMvxAsyncCommand MarketOverviewShowMoreActionsMenuCommand { get; }
        IPOBase SelectedCollectionItem { get; }
        IMarketOverviewTabsPO TabsPO { get; }
        IMarketDetailsChartPO FullscreenChartPO { get; }
    }
}
