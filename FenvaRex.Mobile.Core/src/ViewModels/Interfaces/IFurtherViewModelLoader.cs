using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Shows a view model made by its screen (not by navigation) over that screen.
    /// </summary>
    public interface IFurtherViewModelLoader
    {
        Task<bool> OpenMiniTradeTicketConfirmationDialogAsync(IMiniConfirmationViewModel viewModel);
    }
}
