namespace FenvaRex.Mobile.Core.Enums.ClientFinancialOverview
{
    /// <summary>
    /// The values a client financial overview shows, in the user's order.
    /// </summary>
    public enum ClientFinancialOverviewValueLabels
    {
        Crypto
    }
}
