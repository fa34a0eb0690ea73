namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Type of a market = Option, Spread or Binary
    /// Note: the enum members are flags, the combined flag means a market has all of those properties 
    /// </summary>
    public enum MarketType
    {
        /// <summary>
        /// Powers of two so that members combine, e.g. Option | Binary = 5.
        /// </summary>
        Unknown = 0,
        Option = 1,
        Ordinary = 2,
        Binary = 4
    }
}
