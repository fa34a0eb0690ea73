namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Specifies additional search filters for the market search
    /// </summary>
    public enum SearchFilters
    {
        /// <summary>
        /// Filter: either CFDS or options
        /// </summary>
        ByCFDS,

        /// <summary>
        /// Filter: either spreads or options
        /// </summary>
        BySpreads,

        /// <summary>
        /// Filter: markets only
        /// </summary>
        ByOptionsMarket
    }
}
