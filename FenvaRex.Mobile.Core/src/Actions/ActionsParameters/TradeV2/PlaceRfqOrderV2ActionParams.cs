/*
 * Holds a request-for-quote stake as one tuple, plus the time its answer may take.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    public class PlaceRfqOrderV2ActionParams : IPlaceRfqOrderV2ActionParams
    {
        public PlaceRfqOrderV2ActionParams(Guid transactionId, Direction direction, decimal quantity, IMarket market, double deadlineInSeconds)
        {
            // The tuple keeps the four stake values together, and they are read back by name.
            StakeFactor = (transactionId, direction, quantity, market);
            // Stored as given, and zero or negative seconds are not rejected here.
            DeadlineInSeconds = deadlineInSeconds;
        }

        public (Guid TransactionId, Direction Direction, decimal Quantity, IMarket Market) StakeFactor { get; }

        public double DeadlineInSeconds { get; }
    }
}
