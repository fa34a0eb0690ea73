/*
 * Keeps a formatted total value for a position's market up to date. Subscribe attaches a handler
 * to the market's ValueChanged event, and each price change recalculates the text through the
 * total-value calculator from the stored market and direction. Subclasses supply only the title
 * shown next to that value.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.LocalizedResources.StringTokenConfigs;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Formatters;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    public abstract partial class PositionDetailsV2SummaryPO : PositionDetailsSummaryPO, IPositionDetailsV2SummaryPO, ISubscriber
    {
        private readonly ITotalValueCalculator _totalValueCalculator;
        private readonly IMarket _market;
        private readonly Direction _direction;

        [PublicAPI]
        public abstract string TotalValueTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public string TotalValueFormatted
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        private PriceChange _lastChange;

        public bool Subscribed
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
            // The Subscribed flag makes repeated calls harmless. Attaching the handler twice would
            // recalculate twice per change and would leave one handler attached after a single
            // Unsubscribe.
            if(Subscribed)
                return;
            _market.ValueChanged += MarketOnValueChanged;
            Subscribed = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
            if(!Subscribed)
                return;
            _market.ValueChanged -= MarketOnValueChanged;
            Subscribed = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarketOnValueChanged(object sender, PriceChange priceChange)
        {
            // The change is stored before recalculating, but the calculation reads the market
            // itself rather than this argument.
            _lastChange = priceChange;
            CalculateTotalValue();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateTotalValue()
        {
            CultureInfo cultureInfo = CultureInfo.CurrentCulture;

            // Equity CFD market properties carry their own culture for number formatting; every
            // other case formats with the thread's current culture.
            if (MarketProperties is CfdEquityMarketPropertiesPO marketProperties)
            {
                cultureInfo = marketProperties.CultureInfoForLocalization;
            }

            var totalValue = _totalValueCalculator.FormatTotalValue(_market, _direction);
            // If the calculator returns no value, the text becomes null. The private setter raises
            // no notification, so views must read the property again to see a new total.
            TotalValueFormatted = totalValue.GetValue()?.ToValue(cultureInfo);
        }
    }
}
