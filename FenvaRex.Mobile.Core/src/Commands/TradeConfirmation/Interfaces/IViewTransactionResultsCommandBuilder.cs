using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces
{
    /// <summary>
    /// Builds the command of ViewTransactionResultsCommandBuilder.
    /// </summary>
    public interface IViewTransactionResultsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IResultsScreenViewModel>
    {
    }
}
