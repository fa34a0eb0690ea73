namespace FenvaRex.Mobile.Core.PresentationObjects.Knockouts
{
    /// <summary>
    /// Why a knockout level cannot be traded: it lies nearer the market's price than the market's
    /// minimum knockout distance, below the price (an up knockout) or above it (a down knockout).
    /// </summary>
    public enum KnockoutLevelError
    {
        UpLevelTooClose,
        DownLevelTooClose
    }
}
