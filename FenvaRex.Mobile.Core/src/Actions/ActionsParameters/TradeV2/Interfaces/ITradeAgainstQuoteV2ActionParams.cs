/*
 * Carries the transaction id, numeric quote id, trigger price and market needed to trade against a
 * quote.
 */
using System;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    public interface ITradeAgainstQuoteV2ActionParams
    {
        Guid TransactionId { get; }

        long QuoteId { get; }

        decimal TriggerPrice { get; }

        IMarket Market { get; }
    }
}
