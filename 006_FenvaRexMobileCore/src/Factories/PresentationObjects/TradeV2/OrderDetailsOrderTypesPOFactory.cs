using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Collection.Specification;
using FenvaRex.Mobile.Core.Models.Collection.Specification.Base;
using FenvaRex.Mobile.Core.Models.LocalyticsEvents.OpenPositionActions;
using FenvaRex.Mobile.Core.Models.LocalyticsEvents.OpenPositionActions.Interfaces;
using FenvaRex.Mobile.Core.Pools;
using FenvaRex.Mobile.Core.Pools.FunctionBlock.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Common.TradeTicketTypes;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    /// <summary>
    /// Collects the stop, limit and market cash-equity ticket factories under one type, so
    /// order-type selection works from one place. Localized labels come from the provider.
    /// </summary>
    public class OrderDetailsOrderTypesPOFactory : IOrderDetailsOrderTypesPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ITradeTicketCashEquityStopOrderPOFactory _tradeTicketCashEquityStopOrderPOFactory;
        private readonly ITradeTicketCashEquityLimitOrderPOFactory _tradeTicketCashEquityLimitOrderPOFactory;
        private readonly ITradeTicketCashEquityMarketOrderPOFactory _tradeTicketCashEquityMarketOrderPOFactory;

        /// <summary>
        /// Adding an order type means adding another ticket factory parameter and field here. The
        /// request-for-quote ticket factory is not among these dependencies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderDetailsOrderTypesPOFactory(
            ILocalizationProvider localizationProvider,
            ITradeTicketCashEquityStopOrderPOFactory tradeTicketCashEquityStopOrderPOFactory,
            ITradeTicketCashEquityLimitOrderPOFactory tradeTicketCashEquityLimitOrderPOFactory,
            ITradeTicketCashEquityMarketOrderPOFactory tradeTicketCashEquityMarketOrderPOFactory)
        {
            // The ticket factories are stored, not invoked, so no ticket screen object exists
            // until it is requested.
            _localizationProvider = localizationProvider;
            _tradeTicketCashEquityStopOrderPOFactory = tradeTicketCashEquityStopOrderPOFactory;
            _tradeTicketCashEquityLimitOrderPOFactory = tradeTicketCashEquityLimitOrderPOFactory;
            _tradeTicketCashEquityMarketOrderPOFactory = tradeTicketCashEquityMarketOrderPOFactory;
        }
    }
}
