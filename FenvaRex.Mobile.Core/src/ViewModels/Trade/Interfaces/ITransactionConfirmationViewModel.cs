/*
 * Combines the basic order and results-screen contracts with a nullable quantity, plus a
 * transaction result and a validity flag that can both be set.
 */
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
  public interface ITransactionConfirmationViewModel : IBasicOrderViewModel, IResultsScreenViewModel
  {
    decimal? Quantity { get; }

    ITransactionResultBase TransactionResult { get; set; }

    bool IsValid { get; set; }
  }
}
