using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Hands the ready view model to the presenter, which shows it as the head presents dialogs.
    /// </summary>
    public class FurtherViewModelLoader : IFurtherViewModelLoader
    {
        private readonly IMvxViewPresenter _viewPresenter;

        public FurtherViewModelLoader(IMvxViewPresenter viewPresenter) => _viewPresenter = viewPresenter;

        public Task<bool> OpenMiniTradeTicketConfirmationDialogAsync(IMiniConfirmationViewModel viewModel) =>
            _viewPresenter.Show(new MvxViewModelInstanceRequest((IMvxViewModel)viewModel));
    }
}
