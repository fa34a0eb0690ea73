/*
 * Gives trade direction as Buy or Sell; Buy is zero, the default.
 */
namespace SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums
{
    public enum Direction
    {
        Buy = 0,
        Sell = 1
    }
}
