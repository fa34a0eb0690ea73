namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// How long an order placed from a ticket works.
    /// </summary>
    public enum TradeExpirationType
    {
        GoodTillCancelled,

        GoodTillDate
    }
}
