/*
 * Contract for a market details tab that hosts a chart, sits in a collection, is prepared with a
 * market holder and owns a market PO.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMarketDetailsTabViewModel : IChartContainerViewModelBase, ICollectionItem, IViewModelBase<IMarketHolder>, IMarketPOOwner
    {
        IMvxAsyncCommand<bool> OpenFullscreenMarketChartCommand { get; }
    }
}
