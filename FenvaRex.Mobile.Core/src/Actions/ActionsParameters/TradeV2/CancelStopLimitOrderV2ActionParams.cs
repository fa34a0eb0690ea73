/*
 * Carries the order id, market and transaction id for cancelling an order; each is set once in the
 * constructor and returned unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    /// <summary>
    /// Input for cancelling an existing stop or limit order.
    /// </summary>
    public class CancelStopLimitOrderV2ActionParams : ICancelStopLimitOrderV2ActionParams
    {
        private readonly long _orderId;
        private readonly IMarket _market;
        private readonly Guid _transactionId;

        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor and the getters below into their
        /// callers; the values read are the same either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelStopLimitOrderV2ActionParams(long orderId, IMarket market, Guid transactionId)
        {
            _orderId = orderId;
            // The market is stored as given, and null is not checked.
            _market = market;
            _transactionId = transactionId;
        }

        public long OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orderId;
        }

        public IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _market;
        }

        public Guid TransactionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _transactionId;
        }
    }
}
