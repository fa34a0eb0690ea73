/*
 * Adds an optional price and a V2 transaction type to the simulation request parameters.
 */
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    public interface IRequestV2SimulationStopLimitOrderParam : IRequestV2SimulationActionParams
    {
        public decimal? Price { get; }

        public TransactionTypeV2 TransactionType { get; }
    }
}
