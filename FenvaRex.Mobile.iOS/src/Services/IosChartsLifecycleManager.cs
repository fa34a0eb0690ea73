/*
 * Adds a simple chart view and an extended chart view to the shared charts lifecycle manager, and
 * overrides Clear.
 */
using System.Reactive.Subjects;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.Core.Services.Charts;
using FenvaRex.Mobile.iOS.Services.Charts.ChartDrawingServices;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Labels;
using FenvaRex.Mobile.Shared.Abstractions.Services;
using FenvaRex.Mobile.Shared.Abstractions.Services.Repositories.Charts;
using Microcharts;

namespace FenvaRex.Mobile.iOS.Services
{
    public class IosChartsLifecycleManager : ChartsLifecycleManager
    {
        /// <summary>
        /// Outside code can read this view but cannot replace it; only this class assigns it, and
        /// the same holds for ExtendedChartView.
        /// </summary>
        public CiChartView SimpleChartView { get; private set; }

        public CiChartView ExtendedChartView { get; private set; }

        public override void Clear()
        {
        }
    }
}
