/*
 * Builds positions either with full order detail or from a smaller set of V2 position values. An
 * alias binds PositionMethod to FenvaRex.Domain.Enums.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IPositionFactory
    {
        /// <summary>
        /// Every parameter after positionMethod is optional. The stop and limit orders are IOrder
        /// objects, and the two Direction parameters sit next to each other, so swapping them still
        /// compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPosition Create(IMarket market, OrderV2Type orderType, long orderId, IFormattedDecimal quantity, IFormattedDecimal underlyingPrice, IFormattedDecimal openPrice, Direction underlyingDirection,
            Direction orderDirection, DateTime createdAt, IOrder stopOrder, IOrder limitOrder, bool autoRollover, PositionMethod positionMethod, IOrder associatedOrderStop = null,
            IOrder associatedOrderLimit = null, string reference = "", string orderReference = "", decimal? knockoutLevel = null, IFormattedDecimal bookCost = null);

        /// <summary>
        /// Takes positionId where Create takes orderId, and takes bookCost as a plain decimal?
        /// instead of an IFormattedDecimal. It has no inputs for orders or rollover.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPosition CreateFromV2PositionDTO(IMarket market, long positionId, IFormattedDecimal quantity,
           IFormattedDecimal underlyingPrice, IFormattedDecimal openPrice, decimal? bookCost, Direction underlyingDirection,
           Direction orderDirection, DateTime createdAt);
    }
}
