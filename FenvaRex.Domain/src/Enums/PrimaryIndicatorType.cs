namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// The indicators a chart can lay over its prices: volume, moving average, Bollinger bands.
    /// </summary>
    public enum PrimaryIndicatorType
    {
        VOL,
        MA,
        BB
    }
}
