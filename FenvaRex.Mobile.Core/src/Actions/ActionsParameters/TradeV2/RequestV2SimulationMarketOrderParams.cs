using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Base;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    /// <summary>
    /// A market order simulation needs no more than what every simulation takes.
    /// </summary>
    public class RequestV2SimulationMarketOrderParams : RequestV2SimulationActionParams
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestV2SimulationMarketOrderParams(IMarket market, Direction direction, decimal? quantity, Guid transactionId)
            : base(market, direction, quantity, transactionId)
        {
        }
    }
}
