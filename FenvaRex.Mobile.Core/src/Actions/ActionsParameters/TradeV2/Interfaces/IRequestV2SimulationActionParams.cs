/*
 * Carries the market, direction, optional quantity and a transaction id needed to request a V2
 * simulation.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    public interface IRequestV2SimulationActionParams
    {
        IMarket Market { get; }

        Direction Direction { get; }

        decimal? Quantity { get; }

        Guid TransactionId { get; }
    }
}
