namespace SOLRIRO.FenvaRex.Services.Dralelia.Enums
{
    /// <summary>
    /// The market status: a string associated to a numeric code, that tells you the
    /// presence or not of particular states in the quotation cycle of the asset.
    /// </summary>
    public enum MktState
    {
        /// <summary>
        /// Numbers differ from MarketStatusSummary: Suspended is 5 here and 3 there. Convert by
        /// name, never by value.
        /// </summary>
        Tradable = 0,
        TradableAndFast = 1,
        Indicative = 2,
        PhoneOnly = 3,
        Close = 4,
        Suspended = 5,
        CloseOnly = 6,
        LongOnly = 7,
        ShortOnly = 8,
        Unknown = 128 //There's no state, this market is Unknown.
    }
}
