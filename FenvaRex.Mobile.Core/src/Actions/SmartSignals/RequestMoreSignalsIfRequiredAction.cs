/*
 * Decides, from how many signal rows are visible, whether the signals screen should load its next
 * batch. _isLoading turns away a call that arrives while an earlier one is still running. The flag
 * is cleared in finally, so an early return or a throw cannot leave it set. Once the screen
 * reports ReachedEnd, nothing more is loaded. A non-positive count or a null batch throws.
 * TryLoadNextBatch is awaited once the last visible index reaches the first of the last three
 * displayed rows.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals
{
    public class RequestMoreSignalsIfRequiredAction : GuardedDataContextAction<ISmartSignalsViewModel, int>, IRequestMoreSignalsIfRequiredAction
    {
        private const int ThreeLastItemsCount = 3;

        /// <summary>
        /// The flag is set and cleared without a lock. It only turns away calls that come in while
        /// an earlier call is awaiting the batch load.
        /// </summary>
        private bool _isLoading = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestMoreSignalsIfRequiredAction()
        {
            
        }

        protected override async Task Execute(int parameter, CancellationToken cancellationToken = default)
        {
            if (_isLoading)
                return;
            
            _isLoading = true;
            try
            {
                // This return still runs the finally block, so the flag is cleared.
                if (DataContext.ReachedEnd)
                    return;

                var signalPOsSource = DataContext.SignalPOsBatch;
                
                var visibleItems = parameter;
                // A non-positive count or a missing batch is treated as invalid and throws.
                if (visibleItems <= 0 || signalPOsSource == null)
                    throw new InvalidOperationException($"Cannot process signals because of invalid position value received visibleItems={visibleItems}, signalPOsSource={signalPOsSource} signalPOsSource.Length={signalPOsSource?.Length}.");

                var alreadyDisplayedSignalsCount = DataContext.CurrentSignalsCount;
                var actualSignalsCount = signalPOsSource.Length;

                var lastItemIndex = visibleItems - 1;
                // Visible counts of 1 to 3 (indexes 0 to 2) never trigger a load. Example: with 20
                // rows displayed, a visible count of 18 gives index 17, which is at least 17, so
                // the next batch is requested. A count of 17 gives 16, which does not.
                if (lastItemIndex >= ThreeLastItemsCount)
                {
                    var lastThreeItemsMinIndex = alreadyDisplayedSignalsCount - ThreeLastItemsCount;
                    Debug.WriteLine($"{GetType().Name}: Attempts to laod next portion of data at index {lastThreeItemsMinIndex}, when processing item at index {lastItemIndex}.");
                    if (lastItemIndex >= lastThreeItemsMinIndex)
                        await DataContext.TryLoadNextBatch();
                }
            }
            finally
            {
                _isLoading = false;
            }
        }
    }
}
