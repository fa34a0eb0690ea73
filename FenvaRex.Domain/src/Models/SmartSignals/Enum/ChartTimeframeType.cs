namespace FenvaRex.Domain.Models.SmartSignals.Enum
{
    /// <summary>
    /// The span of one bar on a chart opened from a signal.
    /// </summary>
    public enum ChartTimeframeType
    {
        Day
    }
}
