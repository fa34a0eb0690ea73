using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// What the position-closed observer calls on the position details screen.
    /// </summary>
    public static class PositionClosedObserverExtensions
    {
        extension(IPositionDetailsViewModel viewModel)
        {
            /// <summary>
            /// The screen's own close command (every position details screen is a view model base).
            /// </summary>
            public IMvxAsyncCommand CloseCommand => (viewModel as IViewModelBase)?.CloseCommand;
        }
    }
}
