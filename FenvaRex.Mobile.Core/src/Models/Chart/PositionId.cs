namespace FenvaRex.Mobile.Core.Models.Chart
{
    /// <summary>
    /// The id of a position drawn on a chart (the order id that opened it).
    /// </summary>
    public sealed record PositionId(long Value);
}
