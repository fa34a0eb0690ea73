namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Enums
{
    /// <summary>
    /// Whether a market still belongs to its index; a Removed one is not shown in search results.
    /// </summary>
    public enum MarketIndexCompositionStatusPO
    {
        None,
        Removed
    }
}
