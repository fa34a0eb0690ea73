/*
 * Declares how to build a request that trades against the quote quoteId at a trigger price.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using System;

namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    public partial interface ITradeAgainstQuoteRequestV2Factory
    {
        ITradeAgainstQuoteRequestV2 Create(Guid transactionId, decimal triggerPrice, long quoteId, IMarket market);
    }
}
