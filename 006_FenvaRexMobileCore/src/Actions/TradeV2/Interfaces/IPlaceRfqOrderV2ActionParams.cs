using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces
{
    /// <summary>
    /// A quote asked for: the market, the side and the size, under the transaction id its streamed
    /// quote comes back with.
    /// </summary>
    public interface IPlaceRfqOrderV2ActionParams
    {
        IMarket Market { get; }
        Direction Direction { get; }
        decimal StakeFactor { get; }
        Guid TransactionId { get; }
    }
}
