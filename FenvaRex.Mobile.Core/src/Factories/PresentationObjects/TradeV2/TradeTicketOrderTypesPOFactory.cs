/*
 * Builds the order-type choices for a trade ticket from a market direction selection. Create uses
 * either the crypto factory or the four cash-equity factories, depending on the market.
 * ApplyMarketStatus then gives every resulting order type one shared status object before the list
 * is wrapped in an observable collection. All six factories are injected and stored unchanged.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public class TradeTicketOrderTypesPOFactory : ITradeTicketOrderTypesPOFactory
    {
        /// <summary>
        /// One factory per order type; a given market uses only the crypto one or only the four
        /// cash-equity ones, never both.
        /// </summary>
        private readonly ITradeTicketCashEquityMarketOrderPOFactory _tradeTicketCashEquityMarketOrderPOFactory;
        private readonly ITradeTicketCryptoMarketOrderPOFactory _tradeTicketCryptoMarketOrderPOFactory;
        private readonly ITradeTicketCashEquityStopOrderPOFactory _tradeTicketCashEquityStopOrderPOFactory;
        private readonly ITradeTicketCashEquityLimitOrderPOFactory _tradeTicketCashEquityLimitOrderPOFactory;
        private readonly ITradeTicketCashEquityRFQOrderPOFactory _tradeTicketCashEquityRfqOrderPOFactory;
        /// <summary>
        /// Used once per Create, from ApplyMarketStatus.
        /// </summary>
        private readonly ITradeTicketMarketStatusPOFactory _tradeTicketMarketStatusPOFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketOrderTypesPOFactory(
            ITradeTicketCashEquityMarketOrderPOFactory tradeTicketCashEquityMarketOrderPOFactory,
            ITradeTicketCryptoMarketOrderPOFactory tradeTicketCryptoMarketOrderPOFactory,
            ITradeTicketCashEquityStopOrderPOFactory tradeTicketCashEquityStopOrderPOFactory,
            ITradeTicketCashEquityLimitOrderPOFactory tradeTicketCashEquityLimitOrderPOFactory, 
            ITradeTicketCashEquityRFQOrderPOFactory tradeTicketCashEquityRfqOrderPOFactory,
            ITradeTicketMarketStatusPOFactory tradeTicketMarketStatusPOFactory)
        {
            _tradeTicketCashEquityMarketOrderPOFactory = tradeTicketCashEquityMarketOrderPOFactory;
            _tradeTicketCryptoMarketOrderPOFactory = tradeTicketCryptoMarketOrderPOFactory;
            _tradeTicketCashEquityStopOrderPOFactory = tradeTicketCashEquityStopOrderPOFactory;
            _tradeTicketCashEquityLimitOrderPOFactory = tradeTicketCashEquityLimitOrderPOFactory;
            _tradeTicketCashEquityRfqOrderPOFactory = tradeTicketCashEquityRfqOrderPOFactory;
            _tradeTicketMarketStatusPOFactory = tradeTicketMarketStatusPOFactory;
        }

        /// <summary>
        /// A crypto market trades at market only; a cash-equity market offers its market order (selected first), limit,
        /// stop and RFQ orders. Every order type shows the market's status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITradeTicketOrderTypesPO Create(IMarketDirectionSelectionPO marketDirectionSelectionPO)
        {
            // Read once; the crypto factory receives the whole selection PO, while the cash-equity
            // factories receive only this market.
            var market = marketDirectionSelectionPO.Market;
            // List order is fixed (market, limit, stop, RFQ), so in either branch index 0 is a
            // market order. Only the two market-order factories are passed true.
            var orderTypes = market.IsCryptoMarket()
                ? new List<ITradeTicketOrderTypePOBase> { _tradeTicketCryptoMarketOrderPOFactory.Create(marketDirectionSelectionPO, true) }
                : new List<ITradeTicketOrderTypePOBase>
                {
                    _tradeTicketCashEquityMarketOrderPOFactory.Create(market, true),
                    _tradeTicketCashEquityLimitOrderPOFactory.Create(market),
                    _tradeTicketCashEquityStopOrderPOFactory.Create(market),
                    _tradeTicketCashEquityRfqOrderPOFactory.Create(market)
                };

            // A market with no MarketPrice gets Normal status instead of a NullReferenceException.
            ApplyMarketStatus(orderTypes, market.MarketPrice?.MarketStatusSummary ?? MarketStatusSummary.Normal);

            // orderTypes holds one or four items, so orderTypes[0] is always in range, and the
            // selected item is the same object the list holds.
            return new TradeTicketOrderTypesPO(new CiObservableCollection<ITradeTicketOrderTypePOBase>(orderTypes))
            {
                SelectedCollectionItem = orderTypes[0]
            };
        }

        /// <summary>
        /// Creates one status PO and assigns that instance to every order type, so they all share
        /// it; the status factory is called once even for an empty sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyMarketStatus(IEnumerable<ITradeTicketOrderTypePOBase> tradeTicketOrderTypePOs, MarketStatusSummary marketStatusSummary)
        {
            var tradeTicketMarketStatusPO = _tradeTicketMarketStatusPOFactory.Create(marketStatusSummary);

            foreach (var tradeTicketOrderTypePO in tradeTicketOrderTypePOs)
                tradeTicketOrderTypePO.TradeTicketMarketStatusPO = tradeTicketMarketStatusPO;
        }
    }
}
