/*
 * Records an analytics event when the fullscreen chart is opened. ExecuteInternal first runs the
 * pre-guard validation; if it returns an exception, that exception is thrown and nothing is
 * logged. Otherwise the instrument name, frequency and account type from the view model go into
 * one parameter set, which is sent as the FullChartOpened event.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Charts.Exceptions;
using FenvaRex.Mobile.Core.Actions.Charts.Interfaces;
using FenvaRex.Mobile.Core.Enums.Analytics;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Charts
{
    public class TrackFullChartOpenedAction : GuardedDataContextAction<IFullscreenChartViewModel>, ITrackFullChartOpenedAction
    {
        private readonly IAnalyticsService _analyticsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrackFullChartOpenedAction(IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
        }

        protected override async Task ExecuteInternal()
        {
            // Validation returns an exception instead of throwing it, so null means the checks
            // passed.
            ErrorCodeException exception = await ValidateBeforeGuardPassedInternalAsync();
            
            if (exception != null)
            {
                throw exception;
            }else
            {
                // The builder gathers the three values in this order, and Build produces the
                // parameters passed to LogEvent.
                IAnalyticsParams analyticsParams = _analyticsService
                    .GetAnalyticsParamsBuilder()
                    .Add(AnalyticsParamKeys.Instrument, DataContext.InstrumentName)
                    .Add(AnalyticsParamKeys.Frequency, DataContext.Frequency)
                    .Add(AnalyticsParamKeys.AccountType, DataContext.AccType)
                    .Build();

                _analyticsService.LogEvent(AnalyticsEventNames.FullChartOpened, analyticsParams);
            }
        }
    }
}
