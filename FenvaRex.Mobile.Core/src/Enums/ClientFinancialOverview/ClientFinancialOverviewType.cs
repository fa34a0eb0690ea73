namespace FenvaRex.Mobile.Core.Enums.ClientFinancialOverview
{
    /// <summary>
    /// The client financial overviews whose value order is stored.
    /// </summary>
    public enum ClientFinancialOverviewType
    {
        Available,
        Margin
    }
}
