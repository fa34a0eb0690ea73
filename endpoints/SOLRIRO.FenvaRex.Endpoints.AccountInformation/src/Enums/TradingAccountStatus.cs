/*
 * Marks a trading account Open or Closed; an unset value reads as Open.
 */
namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums
{
    public enum TradingAccountStatus
    {
        Open = 0,
        Closed = 1
    }
}
