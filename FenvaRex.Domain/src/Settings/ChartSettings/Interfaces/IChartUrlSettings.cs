/*
 * Read-only settings used to build a chart URL: time frame, locale, chart type and price type,
 * plus three switches that control the close-trade button, whether the market name is hidden, and
 * FIFO closing of trades.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums.Chart;

namespace FenvaRex.Domain.Settings.ChartSettings.Interfaces
{
    public interface IChartUrlSettings
    {
        TimeFrame TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string Locale
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// This switch is typed as string rather than bool, as are HideMarketName and
        /// ClosesTradesFifo, so the implementation decides the text each one carries.
        /// </summary>
        string ShowCloseTradeButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string HideMarketName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        ChartType ChartType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        PriceType PriceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string ClosesTradesFifo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
