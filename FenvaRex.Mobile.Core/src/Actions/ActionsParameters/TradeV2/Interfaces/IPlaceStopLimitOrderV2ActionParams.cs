/*
 * Extends the shared place-order V2 parameters with a trigger price, an applicability setting and
 * an optional UTC expiry time.
 */
using System;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    public interface IPlaceStopLimitOrderV2ActionParams : IPlaceOrderV2ActionParamsBase
    {
        decimal TriggerPrice { get; }

        OrderApplicability OrderApplicability { get; }

        DateTime? OrderExpiryDateTimeUtc { get; }
    }
}
