/*
 * Holds an order-request factory and a stop-limit transaction factory. Both are injected through
 * the constructor and kept in readonly fields for the factory's lifetime.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Models.Transactions.TransactionRequest.Interfaces;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class OrderTransactionFactory : IOrderTransactionFactory
    {
        private readonly IOrderRequestFactory _orderRequestFactory;
        /// <summary>
        /// The same stop-limit transaction factory type that TradeTransactionFactory also receives.
        /// </summary>
        private readonly IStopLimitTransactionFactory _stopLimitTransactionFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderTransactionFactory(
            IOrderRequestFactory orderRequestFactory,
            IStopLimitTransactionFactory stopLimitTransactionFactory)
        {
            _orderRequestFactory = orderRequestFactory;
            _stopLimitTransactionFactory = stopLimitTransactionFactory;
        }
    }
}
