/*
 * Executes a trade against an existing quote. The factory builds a request from the transaction
 * id, trigger price, quote id and market, and the trade data service sends it with the caller's
 * cancellation token, returning the placement response.
 */
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public class TradeAgainstQuoteV2Action : GuardedResultAction<ITradeAgainstQuoteV2ActionParams, IPlaceOrderV2Response>, ITradeAgainstQuoteV2Action
    {
        private readonly ITradeAgainstQuoteRequestV2Factory _tradeAgainstQuoteRequestV2Factory;
        private readonly ITradeDataService _tradeDataService;

        public TradeAgainstQuoteV2Action(ITradeAgainstQuoteRequestV2Factory tradeAgainstQuoteRequestV2, ITradeDataService tradeDataService)
        {
            _tradeAgainstQuoteRequestV2Factory = tradeAgainstQuoteRequestV2;
            _tradeDataService = tradeDataService;
        }

        /// <summary>
        /// Returns the service's task without awaiting it, so any exception the factory or service
        /// throws before producing a task comes straight out of Execute.
        /// </summary>
        protected override Task<IPlaceOrderV2Response> Execute(ITradeAgainstQuoteV2ActionParams parameter, CancellationToken cancellationToken = default) =>
            _tradeDataService.TradeAgainstQuote(_tradeAgainstQuoteRequestV2Factory.Create(parameter.TransactionId, parameter.TriggerPrice, parameter.QuoteId,
                parameter.Market), cancellationToken);
    }
}
