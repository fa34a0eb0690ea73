/*
 * Names client categories; Undefined is zero, so an unset value reads as Undefined.
 */
namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums
{
    public enum ClientType
    {
        TradingClient = 1,
        HedgingClient = 2,
        TradingAdvisor = 3,
        Undefined = 0
    }
}
