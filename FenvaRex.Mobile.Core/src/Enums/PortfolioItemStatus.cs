namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Whether a portfolio list shows open or completed items.
    /// </summary>
    public enum PortfolioItemStatus
    {
        Open,
        Completed
    }
}
