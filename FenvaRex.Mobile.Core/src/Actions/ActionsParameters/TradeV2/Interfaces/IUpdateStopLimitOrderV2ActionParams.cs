/*
 * Describes an update to an existing stop-limit order, found by its numeric order id, with
 * required quantity and trigger price.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    public interface IUpdateStopLimitOrderV2ActionParams
    {
        long OrderId { get; }

        IMarket Market { get; }

        decimal Quantity { get; }

        decimal TriggerPrice { get; }

        OrderApplicability OrderApplicability { get; }

        /// <summary>
        /// Nullable, so an updated order may carry no expiry time.
        /// </summary>
        DateTime? OrderExpiryDateTimeUtc { get; }

        Direction DirectionId { get; }

        Guid TransactionId { get; }
    }
}
