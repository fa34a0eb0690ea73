namespace FenvaRex.Mobile.Core.Models.Chart
{
    /// <summary>
    /// Where a close asked of the chart came from: a line on the chart or the chart's order widget.
    /// </summary>
    public enum CloseChartOrderSource
    {
        Chart,
        ChartOrderWidget
    }
}
