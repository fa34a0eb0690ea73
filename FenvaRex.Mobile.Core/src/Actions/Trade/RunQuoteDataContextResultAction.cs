/*
 * Runs a quote through the quote orchestrator and, when a quote change arrives, stops loading and
 * starts a one-second countdown that writes the expiry text into the data context. ExecuteInternal
 * starts observing the orchestrator's notifier and holds a QuoteChange subscription to
 * HandleQuoteChange while Run is awaited. When Run returns, it marks the data context completed,
 * stops observing and disposes the timer. Cancel does the same teardown without marking
 * completion. The timer field and the remaining seconds are shared by the change handler, the
 * elapsed callback and DisposeTimer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using System.Threading;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Adapter.Timers;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using System.Timers;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class RunQuoteDataContextResultAction : GuardedDataContextResultAction<IQuoteProperties, IQuote, ITradeErrorPO>, IRunQuoteDataContextResultAction
    {
        
        private readonly IQuoteOrchestrator _quoteOrchestrator;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ISystemValuesRepository _systemValuesRepository;
        private readonly ITimerWrapperFactory _timerWrapperFactory;

        private readonly string _expiresInString;

        // Counting:
        private ITimerWrapper _quoteTimer;
        private int _secondsToCount;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RunQuoteDataContextResultAction(
            IQuoteOrchestrator quoteOrchestrator,
            ILocalizationProvider localizationProvider,
            ISystemValuesRepository systemValuesRepository,
            ITimerWrapperFactory timerWrapperFactory)
        {
            _quoteOrchestrator = quoteOrchestrator;
            _localizationProvider = localizationProvider;
            _systemValuesRepository = systemValuesRepository;
            _timerWrapperFactory = timerWrapperFactory;

            // The localized prefix is read once here and reused on every countdown tick.
            _expiresInString = localizationProvider.GetText(@"OrderDialogQuoteToken", "Quote expires in");
        }

        #region Implementation of GuardedDataContextResultAction

        protected override async Task<ITradeErrorPO> ExecuteInternal(IQuote parameter, CancellationToken cancellationToken = default(CancellationToken))
        {
            _quoteOrchestrator.Notifier.StartObservering();

            // The subscription sits in a using block, so it is disposed once Run has returned and
            // the result is produced.
            using (var quoteChangeEventListener = _quoteOrchestrator.Notifier.WeakSubscribe<QuoteChange>(HandleQuoteChange))
            {
                var tradeError = await _quoteOrchestrator.Run(parameter, true);

                // Completion is flagged before teardown, so the data context is marked done even
                // when no quote change ever started a timer.
                DataContext.ExecutionCompleted = true;

                _quoteOrchestrator.Notifier.StopObservering();
                
                DisposeTimer();

                return tradeError;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel()
        {
            _quoteOrchestrator.Notifier.StopObservering();
            
            DisposeTimer();
        }

        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleQuoteChange(QuoteChange quote)
        {
            DataContext.StopLoading();

            // Observation stops after the first change, so only one countdown is started for each
            // Run.
            _quoteOrchestrator.Notifier.StopObservering();

            // Kickoff the countdown: (the countdown is stopped when we have the new limit.)
            _secondsToCount = _systemValuesRepository.GetSystemValues().CfdPriceDisplaySettings.PriceExpiryCountdownSecs;

            _quoteTimer = _timerWrapperFactory.Create();
            _quoteTimer.Elapsed += QuoteTimerElapsed;
            // The interval is one second, which is the unit the countdown subtracts on each tick.
            _quoteTimer.Interval = 1000;

            _quoteTimer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QuoteTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is stopped on every tick and restarted only below, so each tick decides by
            // itself whether another one follows.
            _quoteTimer?.Stop();
            _secondsToCount--;

            //we need extra check, since the can already happen on background thread while this was still pending in main queue
            if (_secondsToCount > 0 && _quoteTimer != null)
            {
                _quoteTimer.Start();
                DataContext.TradeErrorText = $"{_expiresInString} {_secondsToCount}";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeTimer()
        {
            // When no quote change has created a timer, this does nothing, so Cancel and
            // ExecuteInternal can both call it. Setting the field to null makes a tick that is
            // still pending skip the restart check.
            if (_quoteTimer != null)
            {
                 _quoteTimer.Elapsed -= QuoteTimerElapsed;
                 _quoteTimer.Dispose();
                 _quoteTimer = null;
            }
        }
    }
}
