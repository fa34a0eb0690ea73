/*
 * Defines the V2 trade ticket view model. It holds the market and direction selection, hosts a
 * chart, is prepared with ITradeTicketV2ViewModelParams and shows a disclaimer. It also exposes
 * the transaction type, the current order-type segment and the current error.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces
{
  public interface ITradeTicketV2ViewModel : IMarketDirectionSelectionHolder, IChartContainerViewModelBase, IViewModelBase<ITradeTicketV2ViewModelParams>, IDisclaimerViewModel
  {
    TransactionTypeWithDirectionV2 TransactionType { get; }
    ITradeTicketOrderTypePOBase CurrentSegment { get; }
    ITradeErrorPO CurrentError { get; }
  }
}
