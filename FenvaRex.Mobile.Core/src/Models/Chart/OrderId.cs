namespace FenvaRex.Mobile.Core.Models.Chart
{
    /// <summary>
    /// The id of an order drawn on a chart.
    /// </summary>
    public sealed record OrderId(long Value);
}
