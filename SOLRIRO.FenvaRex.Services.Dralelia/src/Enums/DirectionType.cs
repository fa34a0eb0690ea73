namespace SOLRIRO.FenvaRex.Services.Dralelia.Enums
{
    /// <summary>
    /// The way the market is moving when the price has changed.
    /// The direction could be up, down or unknown, in its exceptional case
    /// the direction will be Unknown with a special price like NaN.
    /// </summary>
    public enum DirectionType
    {
        Down = 0,//This market has gone down.
        Up = 1, //This market has gone up.
        /// <summary>
        /// Unknown is 128, not 2. Compare against the named member rather than assuming consecutive
        /// values.
        /// </summary>
        Unknown = 128 //There's no direction, this market is Unknown.
    }
}
