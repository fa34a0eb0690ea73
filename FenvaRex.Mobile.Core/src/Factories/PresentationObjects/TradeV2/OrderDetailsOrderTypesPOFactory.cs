/*
 * Builds the order-type tab set for a cash-equity order's details. Three ticket factories supply a
 * market, a limit and a stop ticket on the same market. One of them is marked selected according
 * to the order's type, and all three are returned in a fixed market, limit, stop order together
 * with the selected one. The Selected flag is set on the ticket itself, and that same ticket is
 * stored as SelectedCollectionItem, so the two always agree.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.Core.PresentationObjects.Orders.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public class OrderDetailsOrderTypesPOFactory : IOrderDetailsOrderTypesPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ITradeTicketCashEquityStopOrderPOFactory _tradeTicketCashEquityStopOrderPOFactory;
        private readonly ITradeTicketCashEquityLimitOrderPOFactory _tradeTicketCashEquityLimitOrderPOFactory;
        private readonly ITradeTicketCashEquityMarketOrderPOFactory _tradeTicketCashEquityMarketOrderPOFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderDetailsOrderTypesPOFactory(
            ILocalizationProvider localizationProvider,
            ITradeTicketCashEquityStopOrderPOFactory tradeTicketCashEquityStopOrderPOFactory,
            ITradeTicketCashEquityLimitOrderPOFactory tradeTicketCashEquityLimitOrderPOFactory,
            ITradeTicketCashEquityMarketOrderPOFactory tradeTicketCashEquityMarketOrderPOFactory)
        {
            _localizationProvider = localizationProvider;
            _tradeTicketCashEquityStopOrderPOFactory = tradeTicketCashEquityStopOrderPOFactory;
            _tradeTicketCashEquityLimitOrderPOFactory = tradeTicketCashEquityLimitOrderPOFactory;
            _tradeTicketCashEquityMarketOrderPOFactory = tradeTicketCashEquityMarketOrderPOFactory;
        }

        /// <summary>
        /// The market, limit and stop tickets of the market, as tabs; the order's own type is the
        /// selected one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IOrderDetailsOrderTypesPO Create(IMarket market, OrderV2Type orderType)
        {
            // Only the market ticket factory is told whether the order is a market order; the
            // limit and stop factories take just the market.
            var marketOrderPO = _tradeTicketCashEquityMarketOrderPOFactory.Create(market, orderType == OrderV2Type.Market);
            var limitOrderPO = _tradeTicketCashEquityLimitOrderPOFactory.Create(market);
            var stopOrderPO = _tradeTicketCashEquityStopOrderPOFactory.Create(market);

            // Any type other than Limit or Stop, Market included, falls to the market ticket. For
            // example, Stop selects the stop ticket, which sits third in the list.
            ICollectionItem selectedOrderPO = orderType switch
            {
                OrderV2Type.Limit => limitOrderPO,
                OrderV2Type.Stop => stopOrderPO,
                _ => marketOrderPO
            };
            // Set before the collection is built, so the item is already marked when it reaches
            // the presentation object.
            selectedOrderPO.Selected = true;

            return new OrderDetailsOrderTypesPO
            {
                CollectionItems = new CiObservableCollection<ICollectionItem> { marketOrderPO, limitOrderPO, stopOrderPO },
                SelectedCollectionItem = selectedOrderPO
            };
        }
    }
}
