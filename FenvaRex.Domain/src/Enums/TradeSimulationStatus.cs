/*
 * Outcome of a simulated trade; Fail is the default zero value.
 */
namespace FenvaRex.Domain.Enums;

public enum TradeSimulationStatus
{
    Fail,
    Success,
    Rejected,
    Quote
}
