/*
 * Lists client kinds; Undefined is 0, so an unset value reads as Undefined.
 */
namespace FenvaRex.Domain.Models.Enums
{
    public enum ClientType
    {
        TradingClient = 1,
        HedgingClient = 2,
        TradingAdvisor = 3,
        HomeTest = 4,
        Undefined = 0
    }
}
