/*
 * Carries what is needed to trade against a quote in V2: the quote id, a trigger price, the market
 * and a transaction id, all fixed at construction. Unlike the simulation parameters, it holds no
 * direction or quantity. The trigger price is a plain decimal, so it always has a value.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    public class TradeAgainstQuoteV2ActionParams : ITradeAgainstQuoteV2ActionParams
    {
        private readonly long _quoteId;
        private readonly decimal _triggerPrice;
        private readonly IMarket _market;
        private readonly Guid _transactionId;

        /// <summary>
        /// The arguments run transaction id, market, trigger price, then quote id, which is not the
        /// field order, so positional callers must follow the signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeAgainstQuoteV2ActionParams(Guid transactionId, IMarket market, decimal triggerPrice, long quoteId)
        {
            _transactionId = transactionId;
            _market = market;
            _triggerPrice = triggerPrice;
            _quoteId = quoteId;
        }

        public long QuoteId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _quoteId;
        }

        public decimal TriggerPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _triggerPrice;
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
