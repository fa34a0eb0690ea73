/*
 * Hosts a chart page in a WebView and tracks whether that page reports itself loaded. LoadUrl
 * records the URL, clears IsChartLoaded and starts a background diagnostics task. The page's
 * messages arrive through ReceivedJavascriptMessage: "symbolLoaded" raises ChartSymbolLoaded and
 * sets IsInitialPageLoaded, while "chartLoaded" raises ChartLoaded once per load and then runs
 * queued scripts. The diagnostics task waits 15 seconds and reports which of the two messages has
 * arrived by then. On detach, pending script work is cancelled, the queue is cleared and the page
 * is sent empty order and position lists.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using FenvaRex.Mobile.Core.Enums.Chart;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Droid.Utilities.JavaScriptEventHandlers;
using Java.Interop;
using MvvmCross;

namespace FenvaRex.Mobile.Droid.Controls.App;

    public class MarketWebView : TouchInterceptingWebView, INotifyPropertyChanged, IJavascriptEventListener
    {
        private static readonly NLog.Logger AnotarLogger = NLog.LogManager.GetLogger("FenvaRex.Mobile.Droid.Controls.App.MarketWebView");

        /// <summary>
        /// Static, so shared by every instance; TrackChartEvents reads one flag per chart size to
        /// decide whether to skip reporting.
        /// </summary>
        private static bool _chartEventsTrackedForSimpleChart;
        private readonly ChartSize _chartSize;
        /// <summary>
        /// Per-instance flags that TrackChartEvents reads after its delay; LoadUrl does not reset
        /// them, so they keep their values across reloads.
        /// </summary>
        private bool _chartLoadedForDiagnostics;
        private readonly IDebugAnalyticsService _debugAnalyticsService = Mvx.IoCProvider.Resolve<IDebugAnalyticsService>();
        private static bool _chartEventsTrackedForFullChart;
        private bool _symbolLoadedForDiagnostics;

        public MarketWebView(ChartSize chartSize, Context context) : base(context)
        {
            _chartSize = chartSize;
        }

        public MarketWebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MarketWebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public MarketWebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected MarketWebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<bool> ChartLoaded;
        public event EventHandler<bool> ChartSymbolLoaded;

        public string LastRequestedUrl { get; private set; }
        public bool IsChartLoaded { get; private set; }

        /// <summary>
        /// Export makes this method callable from the Java side under its own name.
        /// </summary>
        [Export]
        public string GetLastUrl()
        {
            return LastRequestedUrl;
        }

        public override void LoadUrl(string url)
        {
            // Reset first so the next "chartLoaded" message raises ChartLoaded and runs queued
            // scripts again for the new page.
            IsChartLoaded = false;

            LastRequestedUrl = url;
            base.LoadUrl(url);

            // Not awaited, so LoadUrl returns before the 15-second wait in TrackChartEvents has
            // elapsed.
            TrackChartEvents().FireAndForget();
        }

        public void ReceivedJavascriptMessage(string name, string body)
        {
            // Names other than these two are ignored, and the message body is never read.
            switch (name)
            {
                case "symbolLoaded":
                    HandleSymbolLoaded();
                    return;
                case "chartLoaded":
                    HandleChartLoaded();
                    break;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            JsTaskCompletionSource?.TrySetCanceled();
            ClearQueuedScripts();
            ClearTransactionsFromChart().FireAndForget();

            base.OnDetachedFromWindow();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void HandleSymbolLoaded()
        {
            ChartSymbolLoaded?.Invoke(this, true);
            IsInitialPageLoaded = true;

            _symbolLoadedForDiagnostics = true;
        }

        private void HandleChartLoaded()
        {
            _chartLoadedForDiagnostics = true;

            // Repeated "chartLoaded" messages for the same load still set the diagnostics flag but
            // raise the event and run the queue only once.
            if (IsChartLoaded)
            {
                return;
            }

            ChartLoaded?.Invoke(this, true);
            IsChartLoaded = true;

            TryRunQueuedScripts().FireAndForget();
        }

        private async Task ClearTransactionsFromChart()
        {
            string[] scripts =
            {
                $"updateOrders({"[]"})",
                $"updatePositions({"[]"})",
                $"updateKnockoutPositions({"[]"})"
            };

            // Produces a single script:
            // "updateOrders([]);updatePositions([]);updateKnockoutPositions([])".
            string script = string.Join(';', scripts);
            await ExecuteScript(script);
        }

        private async Task TrackChartEvents()
        {
            // Skipped once "symbolLoaded" has arrived, since the page has already reported itself
            // loaded.
            if (IsInitialPageLoaded)
            {
                return;
            }

            // Every size other than Full counts as a simple chart.
            var chartIsFull = _chartSize is ChartSize.Full;

            if ((chartIsFull && _chartEventsTrackedForFullChart) || (!chartIsFull && _chartEventsTrackedForSimpleChart))
            {
                return;
            }

            // The delay gives the page time to send its messages; the flags are reported with
            // whatever values they hold afterwards.
            await Task.Delay(15000);

            try
            {
                _debugAnalyticsService.TrackChartEvent(chartIsFull, _symbolLoadedForDiagnostics, "symbolLoaded");
                _debugAnalyticsService.TrackChartEvent(chartIsFull, _chartLoadedForDiagnostics, "chartLoaded");
            }
            catch (Exception ex)
            {
                string logBuilder = "Method: 'Task TrackChartEvents()'. Line: ~188. " + ex.Message;

                AnotarLogger.DebugException(logBuilder, ex);
            }
        }
    }
