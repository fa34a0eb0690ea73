namespace FenvaRex.Domain.Enums
{
    public enum MarketStatusSummary
    {
        Normal = 0,
        Indicative = 1,
        PhoneOnly = 2,
        Suspended = 3,
        Closed = 4,
        CloseOnly = 5,
        LongOnly = 6,
        ShortOnly = 7,
        ReadOnly = 8,
        Expired = 9,
        NearlyOpen = 10,
        /// <summary>
        /// A closure outside the market's hours (a quick close asks its own confirmation for it).
        /// </summary>
        UnscheduledClosure = 11,
        /// <summary>
        /// Unknown is 128, so the default 0 reads as Normal.
        /// </summary>
        Unknown = 128
    }
}
