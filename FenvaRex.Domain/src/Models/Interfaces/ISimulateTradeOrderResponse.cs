/*
 * Result of a trade simulation, pairing simulated and actual cash and total margin requirement
 * with status codes, currency id and per-order results.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ISimulateTradeOrderResponse
    {
        int Status { get; }
        int StatusReason { get; }
        decimal SimulatedCash { get; }
        decimal ActualCash { get; }
        decimal SimulatedTotalMarginRequirement { get; }
        decimal ActualTotalMarginRequirement { get; }
        int CurrencyId { get; }
        ISimulateOrderResponse[] Orders { get; }
        bool Successful { get; }
        decimal Adjust { get; }
    }
}
