/*
 * Declares how to build a trade request from a direction, quantity and market.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using System;

namespace FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces
{
    public partial interface ITradeRequestV2Factory
    {
        ITradeRequestV2 Create(Direction direction, decimal quantity, IMarket market, Guid transactionId);

        /// <summary>
        /// This overload also takes a currency ID for the notional value.
        /// </summary>
        ITradeRequestV2 Create(Direction direction, decimal quantity, int notionalValueCurrencyId, IMarket market, Guid transactionId);
    }
}
