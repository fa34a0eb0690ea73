/*
 * Adds chart state to the script-aware web view. The base class settles pending script results
 * first, then SymbolLoaded and ChartLoaded page messages are turned into events raised on the main
 * thread. The chart-loaded flag is set both by that message and by assigning true to
 * IsChartLoaded, and both paths raise ChartLoaded. After a script failure, the page reloads once
 * two seconds have passed.
 */
using FenvaRex.Mobile.Core.Common.Constants;
using FenvaRex.Mobile.Core.Common.Interfaces;
using Foundation;
using MvvmCross.Base;
using MvvmCross.Platforms.Ios.WeakSubscription;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WebKit;

namespace FenvaRex.Mobile.iOS.Controls {
    public class MarketWebView : CiWebView, IMarketWebView, INotifyPropertyChanged {
        private bool IsChartLoadedField;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<bool> ChartLoaded;

        public event EventHandler<bool> ChartSymbolLoaded;
        
        public string LastRequestedUrl { get; private set; }

        public bool IsChartLoaded {
            # region Property, Get & Set

            get => this.IsChartLoadedField;

            // Assigning true goes through HandleChartLoaded, which stores the flag and raises
            // ChartLoaded; assigning false only clears the field; assigning the current value does
            // nothing.
            set {
                if(this.IsChartLoadedField != value) {
                    if(value) {
                        this.HandleChartLoaded();

                        return;
                    }

                    this.IsChartLoadedField = value;
                }
            }

            #endregion
        }

        public override void JavascriptMessageReceived(WKScriptMessage message) {
            // The base runs first, so success and failure messages still complete the awaited
            // script call before the chart messages are checked.
            base.JavascriptMessageReceived(message);

            if(message.Name.Equals(ScriptMessageHandlerEventNames.SymbolLoaded)) {
                this.HandleSymbolLoaded();

                return;
            }

            if(message.Name.Equals(ScriptMessageHandlerEventNames.ChartLoaded))
                this.HandleChartLoaded();
        }

        public override void MovedToWindow() {
            base.MovedToWindow();
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        protected override void ReloadPageAfterJsException() {
            base.ReloadPageAfterJsException();

            // The delay is awaited inside the dispatched action, so the message handler returns
            // without waiting 2000 ms for the reload.
            MainThreadDispatcher.RequestMainThreadAction(
                        async () => {
                            await Task.Delay(2000);
                            
                            this.Reload();
                        }
            );
        }

        protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null) {
            // CallerMemberName supplies the calling property's name; an explicit null or
            // whitespace name throws.
            if(String.IsNullOrWhiteSpace(propertyName))
                throw new Exception("No property change specified for notification.");

            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void HandleSymbolLoaded() {
            MainThreadDispatcher.RequestMainThreadAction(() => this.ChartSymbolLoaded?.Invoke(this, true));
        }

        private void HandleChartLoaded() {
            this.IsChartLoadedField = true;

            MainThreadDispatcher.RequestMainThreadAction(() => this.ChartLoaded?.Invoke(this, true));
        }
    }
}
