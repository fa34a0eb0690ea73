/*
 * Builds IOrder objects in three shapes: a basic Create, a Create that adds linked stop and limit
 * orders, references and an optional transaction id, and a shorter CreateV2. Aliases bind
 * OrderStatus, OrderApplicability and PositionMethod to FenvaRex.Domain.Enums.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using PositionMethod = FenvaRex.Domain.Enums.PositionMethod;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IOrderFactory
    {
        /// <summary>
        /// A call with exactly fifteen arguments binds here, and its DateTime is taken as
        /// createdAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrder Create(IMarket market, OrderStatus? orderStatus, OrderV2Type orderType, long orderId, IFormattedDecimal quantity,
           IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction orderDirection, bool isAssociated,
           bool isGuaranteed, DateTime createdAt, IFormattedDecimal trailingDistance, OrderApplicability applicability,
           DateTime? expiryDateTimeUtc, PositionMethod? positionMethod);

        /// <summary>
        /// The first ten parameters match the overload above, but the DateTime in the same place is
        /// lastChangedDateTimeUtc. stopOrder and limitOrder are IOrder objects themselves, and
        /// transactionId defaults to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrder Create(IMarket market, OrderStatus? orderStatus, OrderV2Type orderType, long orderId,
            IFormattedDecimal quantity, IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction orderDirection, bool isAssociated, bool isGuaranteed,
            DateTime lastChangedDateTimeUtc, IFormattedDecimal trailingDistance, OrderApplicability applicability, DateTime? expiryDateTimeUtc, PositionMethod? positionMethod,
            IOrder stopOrder, IOrder limitOrder, string reference, string orderReference, Guid? transactionId = null);

        /// <summary>
        /// Leaves out the associated, guaranteed and trailing-distance inputs. It puts expiry
        /// before applicability, the reverse of both Create overloads, and it requires a non-null
        /// Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrder CreateV2(IMarket market, OrderStatus? orderStatus, OrderV2Type orderType, long orderId,
            IFormattedDecimal quantity, IFormattedDecimal triggerPrice, decimal? underlyingTriggerPrice, Direction orderDirection,
            DateTime? expiryDateTimeUtc, OrderApplicability orderApplicability, IFormattedDecimal originalQuantity, Guid transactionId);
    }
}
