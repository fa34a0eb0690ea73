/*
 * Hosts a web view that shows a market chart page and links it to a chart view model through
 * MvvmCross one-way bindings. Each time the view moves to a superview, it binds once, hooks the
 * reload interaction and a navigation delegate, and registers itself with WebKit for every script
 * message name in the bound handler dictionary. It then loads the bound URL if the web view shows
 * a different one. Each navigation start creates a completion source and shows the spinner, commit
 * completes that source, and finish waits on it before injecting the chart settings script and
 * stopping the spinner. Script messages from the page come back through the dictionary, and the
 * view model pushes script to run through the evaluate interaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Models.Interfaces;
using FenvaRex.Mobile.Core.RestServices.Base.Configurations.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts.Common;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Services.Base.Interfaces;
using FenvaRex.Mobile.iOS.Delegates.WebBrowser;
using FenvaRex.Mobile.iOS.UILibrary.Pickers;
using FenvaRex.Mobile.iOS.Services;
using FenvaRex.Mobile.Core.Services.WebBrowser;
using FenvaRex.Mobile.Core.Services.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Utilities.Helpers;
using FenvaRex.Mobile.iOS.ServicesProvider;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Base;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using WebKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    [DesignTimeVisible (true), Register ("CiChartView")]
    public partial class CiChartView : MvxView, IWKScriptMessageHandler, INotifyPropertyChanged
    {
        private const int PickerTextViewLeftMargin = 4;

        /// <summary>
        /// Maps script message names to view-model callbacks. Its keys decide which names are
        /// registered with WebKit, and HandleJavaScriptEvents looks up each incoming message here
        /// by name.
        /// </summary>
        private IDictionary<string, Action<string>> _javaScriptEventHandlers;
        /// <summary>
        /// Holds the current evaluate interaction so that the setter and both cleanup paths
        /// unsubscribe from exactly the instance they subscribed to.
        /// </summary>
        private ICiInteraction<string> _evaluateJavaScriptInteraction;

        private UIActivityIndicatorView _activityIndicator;

        private WkWebViewNavigationDelegate _naviDelegate;
        private CiPicker _intervalPicker;

        private ICiInteraction _reloadChartInteraction;
        private IMarketChartViewModelBase _viewModel;
        private string _url;
        /// <summary>
        /// Created anew at each navigation start and completed at commit, so the finish handler can
        /// wait until the page has committed before it injects script.
        /// </summary>
        private TaskCompletionSource<bool>
            _naviDelegateOnNavigationCommittedTaskCompletionSource;

        /// <summary>
        /// Set once the binding set is applied. It stops Bind from running twice and gates the
        /// view-model write in NaviDelegateOnNavigationStarted.
        /// </summary>
        private bool _bindSet;
        private bool _isSubviewsAdded;
        /// <summary>
        /// Last visibility pushed by the binding, kept so that OnAddedToParent can apply it again.
        /// </summary>
        private bool _isWebViewVisible;


        #region Constructors

        [MethodImpl (MethodImplOptions.NoInlining)]
        public CiChartView ()
        {    
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CiChartView (IntPtr handle)
            : base(handle)
        {

        }

        #endregion
        
        public event PropertyChangedEventHandler PropertyChanged;

        public IMarketChartViewModelBase ViewModel
        {
            set { _viewModel = value; }
        }

        public ICiInteraction ReloadChartInteraction
        {
            set { _reloadChartInteraction = value; }
        }

        public string Url
        {
            set { _url = value; }
        }

        /// <summary>
        /// Hiding goes through HideChartView, which also stops the spinner.
        /// </summary>
        public bool IsWebViewVisible
        {
            set
            {
                _isWebViewVisible = value;

                if (_isWebViewVisible)
                {
                    ShowChartView();
                }
                else
                {
                    HideChartView();
                }
            }
        }

        /// <summary>
        /// Swaps subscriptions so that only the current interaction drives
        /// EvaluateJavaScriptInteractionOnRequested. Assigning null only detaches the old one.
        /// </summary>
        public ICiInteraction<string> EvaluateJavaScriptInteraction
        {
            set
            {
                if (_evaluateJavaScriptInteraction != null)
                {
                    _evaluateJavaScriptInteraction.OnRequested -= EvaluateJavaScriptInteractionOnRequested;
                }

                _evaluateJavaScriptInteraction = value;

                if (_evaluateJavaScriptInteraction != null)
                {
                    _evaluateJavaScriptInteraction.OnRequested += EvaluateJavaScriptInteractionOnRequested;
                }
            }
        }

        /// <summary>
        /// Re-registers the message names at once, but that step does nothing until a web view
        /// exists, so MovedToSuperview repeats it.
        /// </summary>
        public IDictionary<string, Action<string>> JavaScriptEventHandlers
        {
            set
            {
                _javaScriptEventHandlers = value;

                AddNewJavaScriptEventsToHandle();
            }
        }

        /// <summary>
        /// Applies the stored visibility again, for callers that add the view after the binding has
        /// already delivered it.
        /// </summary>
        public void OnAddedToParent ()
        {
            if (_isWebViewVisible)
            {
                ShowChartView();
            }
            else
            {
                HideChartView();
            }
        }

        public void DidReceiveScriptMessage (WKUserContentController userContentController, WKScriptMessage message)
        {
            HandleJavaScriptEvents (message);
        }

        /// <summary>
        /// Passes the message body as text to the handler stored under the message name. A name
        /// with no entry, a missing dictionary or a null handler is ignored, and a null body
        /// reaches the handler as null.
        /// </summary>
        public void HandleJavaScriptEvents (WKScriptMessage message)
        {
            if (_javaScriptEventHandlers != null && _javaScriptEventHandlers.TryGetValue (message.Name, out Action<string> handler))
            {
                handler?.Invoke (message.Body?.ToString ());
            }
        }

        /// <summary>
        /// Runs on every superview change, including removal; Bind guards itself with _bindSet, but
        /// the other steps repeat.
        /// </summary>
        public override void MovedToSuperview ()
        {
            // Bind comes first so that values delivered by the new bindings, such as the reload
            // interaction and URL, can already be in the fields that the later steps read.
            Bind ();

            AttachNaviDelegateEvents ();

            // AttachEvents removes before it adds, so repeated superview changes leave a single
            // reload subscription.
            AttachEvents ();

            AddNewJavaScriptEventsToHandle ();

            InitializeWebView ();
        }

        /// <summary>
        /// Detaches everything this view subscribed to but leaves the web view itself, which
        /// Dispose cleans up.
        /// </summary>
        public void HardCleanup ()
        {
            DetachEvents();

            PropertyChanged = null;

            // Skipped if no script interaction was bound, as in Dispose.
            if (_evaluateJavaScriptInteraction != null)
            {
                _evaluateJavaScriptInteraction.OnRequested -= EvaluateJavaScriptInteractionOnRequested;
            }

            DetachNaviDelegateEvents();
        }

        public void ReloadIfNotFullyLoaded ()
        {
            //Reloads the website if the javascript code doesn't fully load, commonly caused by a poor connection.
            WkWebViewConfiguration config = new WkWebViewConfiguration ();

            // The three names are registered on the fresh configuration before the web view is
            // built from it, so messages from the reloaded page reach DidReceiveScriptMessage.
            config.UserContentController.AddScriptMessageHandler (this, WkWebViewConfiguration.NameForScriptMessageHandlerOnScannedWeb);
            config.UserContentController.AddScriptMessageHandler (this, WkWebViewConfiguration.NameForScriptMessageHandlerOnReloadIfNotFullyLoaded);
            config.UserContentController.AddScriptMessageHandler (this, WkWebViewConfiguration.NameForScriptWindowScrollY);

            // Keeps this view's width and the old web view's height, truncated to whole points.
            // For example, a view 375.5 wide over a web view 600.7 tall gives a 375 by 600 frame.
            var webViewFrame = new CGRect (0, 0, (int) Frame.Width, (int) WebBrowser.Frame.Height);
            // The new web view replaces the previous one in WebBrowser, and the bound URL is then
            // requested on it.
            WebBrowser = new WebViewFactory().CreateWebBrowser (config, webViewFrame);

            WebBrowser.AllowsBackForwardNavigationGestures = true;

            WebBrowser.LoadRequest (new NSUrlRequest (new NSUrl (_url)));

            WebBrowser.AllowsLinkPreview = false;
            WebBrowser.AllowsBackForwardNavigationGestures = false;
        }

        protected override void Dispose (bool disposing)
        {
            // Event detaching and subscriber clearing happen only on explicit disposal, while web
            // view cleanup and script-interaction unsubscription run on both paths.
            if (disposing)
            {
                DetachEvents ();
                DetachNaviDelegateEvents ();
                PropertyChanged = null;
            }

            //The following method must not be called twice as it raises an Obj C exception
            if (WebBrowser != null && !WebBrowser.IsDisposed)
            {
                WebBrowser.Cleanup ();
            }

            if (_evaluateJavaScriptInteraction != null)
            {
                _evaluateJavaScriptInteraction.OnRequested -= EvaluateJavaScriptInteractionOnRequested;
            }

            base.Dispose (disposing);
        }
        
        protected virtual void OnPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
        }

        /// <summary>
        /// Applies the theme first, then clears old subviews, then sets up the picker, which reads
        /// the view model.
        /// </summary>
        private void InitializeView ()
        {
            UpdateTheme();
            
            RemoveSubviews ();

            SetupPicker ();
        }
        
        private void UpdateTheme ()
        {
            BackgroundColor = ThemeRepository.TryGetNativeColor (UIViewColorKeys.BACKGROUND);
        }

        /// <summary>
        /// Does nothing unless _isSubviewsAdded is set. When it is set, every current subview is
        /// detached.
        /// </summary>
        private void RemoveSubviews ()
        {
            if (_isSubviewsAdded)
            {
                foreach (UIView subview in Subviews)
                {
                    subview.RemoveFromSuperview();
                }
            }
        }

        /// <summary>
        /// The picker is created and subscribed only once. Later calls only refresh its items and
        /// selection from the view model, which must already be assigned.
        /// </summary>
        private void SetupPicker ()
        {
            if (_intervalPicker == null)
            {
                _intervalPicker = new CiPicker();

                _intervalPicker.OnDone += IntervalPickerOnDone;
            }

            _intervalPicker.ItemsSource = _viewModel.TimeIntervals;
            _intervalPicker.SelectedItem = _viewModel.SelectedTimeInterval;
        }

        private void AttachNaviDelegateEvents ()
        {
            // Skips the work when there is no web view yet. Otherwise each call installs a new
            // delegate and subscribes to its three navigation events.
            if (WebBrowser != null)
            {
                //"Strong" delegate so native object is not disposed upon scroll events
                _naviDelegate = new WkWebViewNavigationDelegate();

                WebBrowser.NavigationDelegate = _naviDelegate;

                _naviDelegate.OnNavigationStarted += NaviDelegateOnNavigationStarted;
                _naviDelegate.OnNavigationCommitted += NaviDelegateOnNavigationCommitted;
                _naviDelegate.OnNavigationFinished += NaviDelegateOnNavigationFinished;
            }
        }

        private void DetachNaviDelegateEvents ()
        {
            if (_naviDelegate != null)
            {
                _naviDelegate.OnNavigationStarted -= NaviDelegateOnNavigationStarted;
                _naviDelegate.OnNavigationCommitted -= NaviDelegateOnNavigationCommitted;
                _naviDelegate.OnNavigationFinished -= NaviDelegateOnNavigationFinished;
            }
        }

        /// <summary>
        /// Sends the view model's price request to the chart only when the page reports readiness,
        /// and does nothing on false.
        /// </summary>
        private void WebViewOnChartSymbolLoaded (object sender, bool isLoaded)
        {
            if (isLoaded)
            {
                WebBrowser.LoadSymbol (_viewModel.PriceChartRequest);
            }
        }

        private void WebViewOnChartLoaded (object sender, bool isLoaded)
        {
            if (isLoaded)
            {
                WebBrowser.LoadChart (_url);
            }
        }

        private void InitializeWebView ()
        {
            SetNeedsLayout();

            ConfigureWebViewLayout ();
        }

        /// <summary>
        /// Returns early when there is no web view or no superview, which covers the call made
        /// while the view is being removed.
        /// </summary>
        private void ConfigureWebViewLayout ()
        {
            if (WebBrowser == null || Superview == null)
            {
                return;
            }

            WebBrowser.ScrollView.ContentInset = new UIEdgeInsets(0, 0, TraderConstants.CONTENT_INSET, 0);

            // Requests the page only when the web view shows a different address, so moving
            // between superviews with the same URL does not reload. A web view with no URL yet
            // compares as null and so loads any non-null _url.
            if (WebBrowser.Url?.AbsoluteString != _url)
            {
                WebBrowser.LoadRequest (new NSUrlRequest (new NSUrl (_url)));
            }
        }

        private void Bind ()
        {
            if (_bindSet == false)
            {
                // One-way bindings push view-model values into the write-only setters above, and
                // the view never writes back through them.
                var set = this.CreateBindingSet<CiChartView, IMarketChartViewModelBase>();
                set.Bind(this).For(nameof(ReloadChartInteraction)).To(vm => vm.ReloadChartInteraction).OneWay();
                set.Bind(this).For(nameof(Url)).To(vm => vm.ChartWebUrl).OneWay();
                set.Bind(this).For(nameof(IsWebViewVisible)).To(vm => vm.IsWebViewVisible).OneWay();
                set.Bind(this).For(nameof(EvaluateJavaScriptInteraction))
                    .To(vm => vm.EvaluateJavaScriptInteraction)
                    .OneWay();
                
                set.Bind(this).For(nameof(JavaScriptEventHandlers)).To(vm => vm.JavaScriptEventHandlers).OneWay();
                set.Apply();

                _bindSet = true;
            }
        }

        /// <summary>
        /// Hiding is sent to the main thread, while the reload itself runs on whichever thread
        /// raised the request.
        /// </summary>
        private void ReloadChartInteractionRequested (object sender, EventArgs e)
        {
            InvokeOnMainThread (HideChartView);

            ReloadIfNotFullyLoaded ();
        }

        /// <summary>
        /// Creates a new indicator on each call and sets it up for Auto Layout, giving the spinner
        /// helpers something to animate.
        /// </summary>
        private void InsertActivityIndicator ()
        {
            _activityIndicator = new UIActivityIndicatorView();

            _activityIndicator.ActivityIndicatorViewStyle = UIActivityIndicatorViewStyle.Gray;

            _activityIndicator.TranslatesAutoresizingMaskIntoConstraints = false;

            Add (_activityIndicator);

            SetNeedsLayout();
        }

        private void SetPickerTextViewConstraints ()
        {
            _intervalPicker.TranslatesAutoresizingMaskIntoConstraints = false;
        }

        private void IntervalPickerOnDone (object sender, EventArgs e)
        {
            // The picker items come from TimeIntervals, so the selection is cast back to that
            // element type before it is written to the view model.
            _viewModel.SelectedTimeInterval = (IChartTimeInterval) _intervalPicker.SelectedItem;
        }

        private void AttachEvents ()
        {
            // Unsubscribing first keeps a single subscription however often this runs, because
            // removing a handler that is not attached has no effect.
            if (_reloadChartInteraction != null)
            {
                _reloadChartInteraction.OnRequested -= ReloadChartInteractionRequested;
                _reloadChartInteraction.OnRequested += ReloadChartInteractionRequested;
            }
        }

        private void DetachEvents ()
        {
            if (_reloadChartInteraction != null)
            {
                _reloadChartInteraction.OnRequested -= ReloadChartInteractionRequested;
            }
        }

        private void AddNewJavaScriptEventsToHandle ()
        {
            // Clears the old registrations and then adds the new ones, because WebKit raises an
            // exception when a handler is added under a name that is already registered. Nothing
            // happens while the web view or the dictionary is missing.
            if (WebBrowser != null && _javaScriptEventHandlers != null)
            {
                RemoveJavaScriptEventHandler();

                foreach (KeyValuePair<string, Action<string>> javaScriptEventHandler in _javaScriptEventHandlers)
                {
                    AddNewJavaScriptEventToHandle (javaScriptEventHandler.Key, javaScriptEventHandler.Value);
                }
            }
        }

        private void RemoveJavaScriptEventHandler ()
        {
            // Removes all user scripts and the general handler name, then for each key removes the
            // fixed names that differ from that key. For keys "A" and ScrollY, "A" removes
            // ScrollY, "A", OnScannedWeb and OnReload, while ScrollY removes only OnScannedWeb and
            // OnReload. An empty dictionary removes only the scripts and the general name.
            if (WebBrowser.Configuration != null && WebBrowser.Configuration.UserContentController != null)
            {
                WebBrowser.Configuration.UserContentController.RemoveAllUserScripts ();

                WebBrowser.Configuration.UserContentController.RemoveScriptMessageHandler (
                   WkWebViewConfiguration.NameForScriptMessageHandler);

                foreach (KeyValuePair<string, Action<string>> javaScriptEventHandler
                   in _javaScriptEventHandlers)
                {
                    if (javaScriptEventHandler.Key !=
                        WkWebViewConfiguration.NameForScriptWindowScrollY)
                    {
                        WebBrowser.Configuration.UserContentController.RemoveScriptMessageHandler (
                             WkWebViewConfiguration.NameForScriptWindowScrollY);
                        WebBrowser.Configuration.UserContentController.RemoveScriptMessageHandler(javaScriptEventHandler.Key);
                    }

                    if (javaScriptEventHandler.Key !=
                        WkWebViewConfiguration.NameForScriptMessageHandlerOnScannedWeb)
                    {
                        WebBrowser.Configuration.UserContentController.RemoveScriptMessageHandler (
                             WkWebViewConfiguration.NameForScriptMessageHandlerOnScannedWeb);
                    }

                    if (javaScriptEventHandler.Key !=
                        WkWebViewConfiguration.NameForScriptMessageHandlerOnReloadIfNotFullyLoaded)
                    {
                        WebBrowser.Configuration.UserContentController.RemoveScriptMessageHandler (
                            WkWebViewConfiguration.NameForScriptMessageHandlerOnReloadIfNotFullyLoaded
                        );
                    }

                }
            }
        }

        private void NaviDelegateOnNavigationStarted (object sender, bool e)
        {
            // A new completion source for each navigation makes the finish handler wait on this
            // navigation's commit. The view-model flag is changed only once the bindings are in
            // place.
            _naviDelegateOnNavigationCommittedTaskCompletionSource = new TaskCompletionSource<bool>();

            if (_bindSet)
            {
                _viewModel.AreWebViewsLoaded = false;
            }
            InvokeOnMainThread (ShowActivityIndicator);
        }

        private void NaviDelegateOnNavigationCommitted (object sender, bool e)
        {
            // Completes the source with the flag the delegate passed. TrySetResult ignores a
            // second commit for the same source.
            _naviDelegateOnNavigationCommittedTaskCompletionSource.TrySetResult (e);
        }

        private void SetUpChartSettings ()
        {
            // Fills the script parameters from the shared name constants and the current URL, with
            // the bottom margin converted to text, then runs the generated script. The callback
            // below ignores both result and error.
            JavaScriptCodeParametersViewModel javaScriptCodeParametersViewModel = new JavaScriptCodeParametersViewModel();
            javaScriptCodeParametersViewModel.BottomMarginValue = TraderConstants.BOTTOM_MARGIN_VALUE.ToString();
            javaScriptCodeParametersViewModel.MarketDataUrl = _url;
            javaScriptCodeParametersViewModel.NameSpaceDotNotationForUserContentController = WkWebViewConfiguration.NameSpaceDotNotationForUserContentController;
            javaScriptCodeParametersViewModel.NameForScriptWindowScrollY = WkWebViewConfiguration.NameForScriptWindowScrollY;
            javaScriptCodeParametersViewModel.NameForScriptMessageHandler = WkWebViewConfiguration.NameForScriptMessageHandler;
            javaScriptCodeParametersViewModel.NameForScriptMessageHandlerOnScannedWeb = WkWebViewConfiguration.NameForScriptMessageHandlerOnScannedWeb;
            WebBrowser.EvaluateJavascript (JavaScriptCodeProvider.ChartSettingsJavaScript (javaScriptCodeParametersViewModel), EvaluateSetChartSettingsJsHandler);
        }
        
        private void EvaluateSetChartSettingsJsHandler (NSObject result, NSError error)
        {
        }


        /// <summary>
        /// Declared async void because it is an event handler. It relies on the navigation start
        /// having created the source, and waits for commit before sending the setup to the main
        /// thread.
        /// </summary>
        private async void NaviDelegateOnNavigationFinished (object sender, bool e)
        {
            await _naviDelegateOnNavigationCommittedTaskCompletionSource.Task;

            InvokeOnMainThread (PostNavigationFinishedChartInitialization);
        }

        /// <summary>
        /// On the main thread, runs the settings script first, then the scroll-bar hiding code,
        /// then stops the spinner.
        /// </summary>
        private void PostNavigationFinishedChartInitialization ()
        {
            SetUpChartSettings();

            ApplyCodeForHidingScrollBarsAtSubView (WebBrowser);

            HideActivityIndicator ();
        }
        
        private void AddNewJavaScriptEventToHandle (string eventName, Action<string> handler)
        {
            // Only the name is registered, with this view as receiver. The callback is looked up
            // per message in HandleJavaScriptEvents, so a dictionary entry can change without
            // registering again.
            WebBrowser.Configuration.UserContentController.AddScriptMessageHandler (
                this, eventName);
        }

        private void EvaluateJavaScriptInteractionOnRequested (object sender, MvxValueEventArgs<string> e)
        {
            // Runs script text supplied by the view model. Any exception is written to the console
            // instead of escaping the event handler.
            try
            {
                WebBrowser.EvaluateJavascript (e.Value);
            }
            catch (Exception exception)
            {
                Console.WriteLine (exception);
            }
        }

        private void HideChartView ()
        {
            HideActivityIndicator();
            Hidden = true;
        }

        private void ShowChartView ()
        {
            Hidden = false;
        }

        /// <summary>
        /// Both spinner helpers run on the main thread and do nothing while no indicator has been
        /// created.
        /// </summary>
        private void HideActivityIndicator ()
        {
            InvokeOnMainThread (() => _activityIndicator?.StopAnimating());
        }

        private void ShowActivityIndicator ()
        {
            InvokeOnMainThread (() => _activityIndicator?.StartAnimating());
        }
        
    }
}
