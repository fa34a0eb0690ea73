/*
 * Declares the shared contract for trade confirmation screens. It merges the transaction
 * confirmation, chart, dirty-state, refresh, advanced-ticket and associated stop/limit contracts,
 * and adds the market, a bindable list of confirmation items and two MvvmCross commands.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Base
{
  public interface IConfirmationViewModelBase : ITransactionConfirmationViewModel, IChartContainerViewModelBase, IDirtyStateOwner, IRefreshable, IAdvancedTicketStateHolder, IAssociatedStopLimitHolderProperties, ITradeOrderSummaryPOOwner
  {

    /// <summary>
    /// The new modifier makes this declaration hide any inherited Direction member when the object
    /// is used through this interface.
    /// </summary>
    new Direction Direction { get; }

    IMarketPO MarketPO { get; }

    ICiObservableCollection<IPOBase> TransactionConfirmationItems { get; }

    IMvxCommand DoneCommand { get; }

    IMvxCommand ViewTransactionResultsCommand { get; }

    bool ShowTakeProfitStopLossOption { get; }
  }
}
