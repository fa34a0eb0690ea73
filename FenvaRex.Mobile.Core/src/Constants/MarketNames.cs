namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Names of the markets the app stands in for itself.
    /// </summary>
    public static class MarketNames
    {
        /// <summary>
        /// The market the news screen is prepared with when it shows the news of all markets.
        /// </summary>
        public const string News = nameof(News);
    }
}
