using System;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    /// <summary>
    /// Cancels an existing order, identified by OrderId on its market.
    /// </summary>
    public interface ICancelStopLimitOrderV2ActionParams
    {
        long OrderId { get; }

        IMarket Market { get; }

        Guid TransactionId { get; }
    }
}
