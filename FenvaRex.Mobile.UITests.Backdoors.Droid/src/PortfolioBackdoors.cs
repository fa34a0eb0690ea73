/*
 * Reads portfolio display state for UI tests by loading a view model through MvvmCross's
 * IMvxViewModelLoader, with no parameters or saved state, and returning one of its flags.
 */
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.UITests.Backdoors.Common;
using FenvaRex.Mobile.UITests.Backdoors.Common.Interfaces;
using FenvaRex.Mobile.UITests.Backdoors.Common.Models;
using MvvmCross;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.UITests.Backdoors.Droid
{
    public class PortfolioBackdoors : BackdoorsBase, IPortfolioBackdoors
    {
        public string IsSimpleView() => ResultHandler.Invoke(() =>
        {
            var viewModelRequest = new MvxViewModelRequest<PortfolioViewModel>();
            var lastCollectionItem = (Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(viewModelRequest, null, null) as PortfolioViewModel);
            // Simple view is reported as the inverse of AdvancedView, so AdvancedView false gives
            // true.
            return !lastCollectionItem.CurrentItem.AdvancedView;
        });

        public string IsNetView() => ResultHandler.Invoke(() =>
        {
            var viewModelRequest = new MvxViewModelRequest<PositionsViewModel>();
            var lastCollectionItem = (Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(viewModelRequest, null, null) as PositionsViewModel);
            // Returns the view model's ItemsInNet value as the net-view answer.
            return lastCollectionItem.ItemsInNet;
        });
    }
}
