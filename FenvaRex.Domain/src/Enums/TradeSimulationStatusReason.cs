/*
 * Reason codes with explicit values; zero is not a defined member.
 */
namespace FenvaRex.Domain.Enums;

public enum TradeSimulationStatusReason
{
    Success = 0x1,
    RedCard = 0x4B
}
