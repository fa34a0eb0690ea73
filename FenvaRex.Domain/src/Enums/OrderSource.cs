namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Where on the ticket a trade was placed from, as analytics records it.
    /// </summary>
    public enum OrderSource
    {
        Deal,
        QuoteSpreadBar
    }
}
