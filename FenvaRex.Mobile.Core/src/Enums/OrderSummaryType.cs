namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Which kind of order a cost summary belongs to.
    /// </summary>
    public enum OrderSummaryType
    {
        CashEquity,
        Crypto
    }
}
