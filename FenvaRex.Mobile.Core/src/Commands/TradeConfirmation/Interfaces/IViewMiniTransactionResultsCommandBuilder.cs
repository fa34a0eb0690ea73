using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces
{
    /// <summary>
    /// Builds the command of ViewMiniTransactionResultsCommandBuilder.
    /// </summary>
    public interface IViewMiniTransactionResultsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITransactionConfirmationViewModel>
    {
    }
}
