/*
 * Carries the values used to build a chart URL: time frame, chart type, price type, locale and a
 * hide-market-name flag. All are fixed at construction and exposed read-only through
 * IChartUrlSettings, with the flag kept as a lowercase string.
 */
using FenvaRex.Domain.Enums.Chart;
using FenvaRex.Domain.Settings.ChartSettings.Interfaces;

namespace FenvaRex.Domain.Settings.ChartSettings
{
    public class ChartUrlSettings : IChartUrlSettings
    {
        private readonly TimeFrame _timeFrame;
        private readonly string _locale;
        private readonly string _showCloseTradeButton;
        private readonly string _hideMarketName;
        private readonly ChartType _chartType;
        private readonly PriceType _priceType;
        private readonly string _closesTradesFifo;

        /// <summary>
        /// Only time frame, chart type, price type, locale and the hide-market-name flag are stored here.
        /// </summary>
        public ChartUrlSettings(
            TimeFrame timeFrame,
            ChartType chartType,
            PriceType priceType,
            string locale,
            bool hideMarketName)
        {
            _timeFrame = timeFrame;
            _chartType = chartType;
            _priceType = priceType;
            _locale = locale;
            // bool.ToString gives "True" or "False". Lowering it yields "true" or "false", and the
            // invariant culture keeps that result the same in every locale.
            _hideMarketName = hideMarketName.ToString().ToLowerInvariant();
        }

        public TimeFrame TimeFrame => _timeFrame;

        public string Locale => _locale;

        public string ShowCloseTradeButton => _showCloseTradeButton;

        public string HideMarketName => _hideMarketName;

        public ChartType ChartType => _chartType;

        public PriceType PriceType => _priceType;

        public string ClosesTradesFifo => _closesTradesFifo;
    }
}
