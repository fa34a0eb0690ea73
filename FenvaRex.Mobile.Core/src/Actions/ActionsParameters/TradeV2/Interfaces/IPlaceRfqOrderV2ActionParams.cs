using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    /// <summary>
    /// A request for quote: the stake asked for and how long its answer may take.
    /// </summary>
    public interface IPlaceRfqOrderV2ActionParams
    {
        (Guid TransactionId, Direction Direction, decimal Quantity, IMarket Market) StakeFactor { get; }

        double DeadlineInSeconds { get; }
    }
}
