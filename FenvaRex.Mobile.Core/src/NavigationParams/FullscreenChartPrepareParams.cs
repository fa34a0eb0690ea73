/*
 * Bundles what a fullscreen chart screen is prepared with: the market, where the request came from
 * and an optional smart signal. The market must be given, while the signal defaults to null when
 * the caller has none.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.SmartSignals.Enum;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Shared.Libs.ExtensionMethods;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class FullscreenChartPrepareParams : IFullscreenChartPrepareParams
    {
        private readonly IMarket _market;
        private readonly ISmartSignalPO _smartSignalPO;
        private readonly InvocationOrigin _invocationOrigin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FullscreenChartPrepareParams(IMarket market, InvocationOrigin invocationOrigin, ISmartSignalPO smartSignalPO = null)
        {
            // The result of ThrowIfNull is what gets stored, so the market is checked once here
            // and not on each read.
            _market           = market.ThrowIfNull(nameof(market));
            _invocationOrigin = invocationOrigin;
            // Stays null when no signal is passed, which is also the case for the two-argument
            // constructor that chains here with InvocationOrigin.ContextMenu.
            _smartSignalPO    = smartSignalPO;
        }

        /// <summary>
        /// The chart a signal's menu opens on the signal's instrument (its market), at the chart's own timeframe.
        /// </summary>
        public FullscreenChartPrepareParams(IMarket market, ChartTimeframeType timeframeType)
            : this(market, InvocationOrigin.ContextMenu)
        {
        }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _market; }

        /// <summary>
        /// Null unless the first constructor received a signal; the constructor taking a timeframe
        /// always leaves it null.
        /// </summary>
        public ISmartSignalPO SmartSignalPO { [MethodImpl(MethodImplOptions.NoInlining)] get => _smartSignalPO; }

        public InvocationOrigin InvocationOrigin { [MethodImpl(MethodImplOptions.NoInlining)] get => _invocationOrigin; }
    }
}
