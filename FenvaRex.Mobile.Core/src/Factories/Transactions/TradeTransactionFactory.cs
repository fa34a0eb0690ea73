/*
 * Holds the factories a trade transaction is assembled from: the stop-limit transaction factory, a
 * trade-request factory and an update-trade-request factory. The constructor stores all three in
 * readonly fields.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class TradeTransactionFactory : ITradeTransactionFactory
    {
        private readonly IStopLimitTransactionFactory _stopLimitTransactionFactory;
        private readonly ITradeRequestFactory _tradeRequestFactory;
        /// <summary>
        /// Kept next to the trade-request factory, one for new trade requests and one for updates.
        /// </summary>
        private readonly IUpdateTradeRequestFactory _updateTradeRequestFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTransactionFactory(
            IStopLimitTransactionFactory stopLimitTransactionFactory,
            ITradeRequestFactory tradeRequestFactory,
            IUpdateTradeRequestFactory updateTradeRequestFactory)
        {
            _stopLimitTransactionFactory = stopLimitTransactionFactory;
            _tradeRequestFactory = tradeRequestFactory;
            _updateTradeRequestFactory = updateTradeRequestFactory;
        }
    }
}
