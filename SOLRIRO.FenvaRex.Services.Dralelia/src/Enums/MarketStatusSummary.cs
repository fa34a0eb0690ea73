namespace SOLRIRO.FenvaRex.Services.Dralelia.Enums
{
    /// <summary>
    /// This is only a representation in the OpenGate DTO of the Order_Info.MARKET_STATUS_MESSAGE,
    /// this property was migrated from TWS before FIX.
    /// </summary>
    public enum MarketStatusSummary
    {
        Normal = 0,
        Indicative = 1,
        PhoneOnly = 2,
        Suspended = 3,
        Closed = 4,
        /// <summary>
        /// Unknown is 128 here too, as in DirectionType and MktState, not the next value.
        /// </summary>
        Unknown = 128
    }
}
