/*
 * Trading account status; Open is 0, so a default value reads as Open.
 */
namespace FenvaRex.Domain.Models.Enums
{
    public enum TradingAccountStatus
    {
        Open = 0,
        Closed = 1
    }
}
