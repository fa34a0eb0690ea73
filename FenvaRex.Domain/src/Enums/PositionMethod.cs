namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Whether your account can only trade one way, or automatically closes the order for you, or allows both ways
    /// </summary>
    public enum PositionMethod
    {
        /// <summary>
        /// Can only be long or short, not both at the same time e.g. bought EUR/USD then sell EUR/USD; sell EUR/USD then buy EUR/USD.
        /// </summary>
        LongOrShortOnly = 1,

        /// <summary>
        /// Can be both long and short at the same time with a position number for each order e.g. bought EUR/USD then again bought EUR/USD then sell EUR/USD
        /// </summary>
        LongAndShort = 2,

        UseStop = 4,

        UseLimit = 8
    }
}
