namespace FenvaRex.Mobile.Core.Enums.Chart
{
    /// <summary>
    /// How much of the screen a chart takes: embedded in a screen, or the whole of it.
    /// </summary>
    public enum ChartSize
    {
        Full,
        Maximized
    }
}
