/*
 * Hosts one TouchInterceptingWebView plus a tinted progress spinner inside a layout container, and
 * drives both from an MvvmCross view model. OnCreateView builds and configures the WebView,
 * detaches it from any earlier parent and places it with the spinner in the container. Only then
 * does it apply bindings, so the bound Url, PageLoaded, script interaction and JavaScript handler
 * map reach a WebView that exists. Events from EventNotifyingWebViewClient swap visibility between
 * spinner and WebView. A successful load sets PageLoaded and releases scripts that the view model
 * queued. Subscriptions are undone in OnDestroyView and DetachEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Droid.Controls.App;
using FenvaRex.Mobile.Droid.Controls.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Fragments.Tabs;
using FenvaRex.Mobile.Droid.Utilities.JavaScriptEventHandlers.Base;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using Android.Content;
using Android.Graphics;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.Fragments.WebBrowser
{
    public abstract class WebBrowserFragmentBase<TViewModel> : FragmentBase<TViewModel>, IValueCallback,
        IWebBrowserFragmentBase, IHandleBackButtonPressed, IDialogInterfaceOnDismissListener
        where TViewModel : class, IWebBrowserViewModel
    {
        private ProgressBar _progress;
        /// <summary>
        /// Map from the view model, passed whole to the constructor of each JavaScript bridge
        /// object.
        /// </summary>
        private IDictionary<string, Action<string>> _javaScriptEventHandlers;
        private bool _pageLoaded;
        private string _url;
        /// <summary>
        /// Filled by the first non-null handler map and reused for every later one.
        /// </summary>
        private List<Type> _cachedJavaScriptEventHandlersTypes;
        private ICiInteraction<string> _evaluateJavaScriptInteraction;
        /// <summary>
        /// Kept only when this fragment installed the chrome client itself, so OnDestroyView can
        /// unsubscribe and OnDismiss can close its popup.
        /// </summary>
        private ExtendedWebChromeClient _extendedWebChromeClient;

        protected abstract int WebViewContainerId { get; }

        protected abstract bool ShouldWebViewInterceptTouches { get; }

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                if (!string.IsNullOrWhiteSpace(_url))
                {
                    // With no WebView, or when ShouldNavigate is false, the URL is only stored and
                    // visibility is left untouched.
                    if(WebView == null || !ShouldNavigate)
                        return;
                    
                    WebView.LoadUrl(_url);

                    WebView.Visibility = ViewStates.Invisible;
                    if (_progress != null)
                        _progress.Visibility = ViewStates.Visible;
                }
                else
                {
                    TryHideProgressAndWebviewForMetaTrader();
                }
            }
        }

        public bool PageLoaded
        {
            get => _pageLoaded;
            set
            {
                _pageLoaded = value;
                OnPropertyChanged(nameof(PageLoaded));
            }
        }

        public ICiInteraction<string> EvaluateJavaScriptInteraction
        {
            get => _evaluateJavaScriptInteraction;
            set
            {
                if (_evaluateJavaScriptInteraction != null)
                {
                    _evaluateJavaScriptInteraction.Requested -= EvaluateJavaScriptInteractionOnRequested;
                }

                _evaluateJavaScriptInteraction = value;
                if (_evaluateJavaScriptInteraction != null)
                {
                    _evaluateJavaScriptInteraction.Requested += EvaluateJavaScriptInteractionOnRequested;
                }
            }
        }

        public IDictionary<string, Action<string>> JavaScriptEventHandlers
        {
            get => _javaScriptEventHandlers;
            set
            {
                _javaScriptEventHandlers = value;
                // A null map is stored without removing interfaces that were registered earlier.
                if (_javaScriptEventHandlers != null)
                {
                    AddNewJavaScriptEventsToHandle();
                }
            }
        }

        protected TouchInterceptingWebView WebView { get; set; }
        
        /// <summary>
        /// Looked up on every access and null if the layout has no such id, which is why callers
        /// use the ?. operator.
        /// </summary>
        protected FrameLayout WebViewContainer => FindViewById<FrameLayout>(WebViewContainerId);

        protected virtual bool ShouldExecuteScript => PageLoaded;

        protected virtual bool ShouldNavigate => true;

        /// <summary>
        /// Always reports the back press as handled and leaves closing to the view model's command.
        /// </summary>
        public virtual bool TryHandleBackButton()
        {
            ViewModel.CloseBrowserCommand.Execute();
            return true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Order matters here. The WebView must exist before ClearParent and AddView, and
            // before Bind, whose Url binding may call LoadUrl at once.
            EnsureWebViewIsSet();
            ClearParent();
            // The cast throws InvalidCastException if the view model does not implement
            // IThemeRepositoryOwner.
            var porterDuffColorFilter =
                new PorterDuffColorFilter(((IThemeRepositoryOwner)ViewModel).ThemeRepository["ctaPrimaryBackgroundColor"].ToAndroidColor(), PorterDuff.Mode.SrcIn);

            _progress = new ProgressBar(Context);
            _progress.IndeterminateDrawable?.SetColorFilter(porterDuffColorFilter);
            // A WebView that reports its initial page as already loaded is shown at once, without
            // the spinner.
            if (WebView.IsInitialPageLoaded)
            {
                WebView.Visibility = ViewStates.Visible;
                _progress.Visibility = ViewStates.Invisible;
            }
            
            WebViewContainer?.AddView(WebView);
            // Added after the WebView, so the centred spinner is drawn on top of it in the
            // FrameLayout.
            WebViewContainer?.AddView(_progress, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                ViewGroup.LayoutParams.WrapContent, GravityFlags.Center)); 
            
            var set = this.CreateBindingSet<WebBrowserFragmentBase<TViewModel>, TViewModel>();
            Bind(set);
            set.Apply();

            return FragmentView;
        }
        
        /// <summary>
        /// The default creates a new WebView on every call. Subclasses may override it to reuse one
        /// through InjectWebView or InitializeWebView(existing).
        /// </summary>
        public virtual void EnsureWebViewIsSet() => 
            WebView = InitializeWebView();

        public override void OnDetach()
        {
            base.OnDetach();
            // Clear removes the views only if the WebView still sits in this fragment's container.
            Clear();
        }

        public override void OnDestroyView()
        {
            // Handlers are unsubscribed here; base.OnDestroyView runs on every path.
            if (WebView == null)
            {
                base.OnDestroyView();
                return;
            }
            
            WebView.Download -= WebViewOnDownload;

            if (_extendedWebChromeClient != null)
            {
                _extendedWebChromeClient.DeepLinkInvoked -= ClientOnDeepLinkInvoked;
            }

            // Client handlers were subscribed only for an EventNotifyingWebViewClient, so only
            // that case unsubscribes them.
            if (!(WebView.WebViewClient is EventNotifyingWebViewClient client))
            {
                base.OnDestroyView();
                return;
            }
            
            client.NavigationStarted -= ClientOnNavigationStarted;
            client.NavigationFinished -= ClientOnNavigationFinished;
            client.DialerInvoked -= ClientOnDialerInvoked;
            client.DeepLinkInvoked -= ClientOnDeepLinkInvoked;

            base.OnDestroyView();
        }

        public void OnDismiss(IDialogInterface dialog)
        {
            _extendedWebChromeClient.ClosePopupWindow();
        }

        /// <summary>
        /// The handler is removed before it is added, so repeated attaches, or an attach after the
        /// property setter has subscribed, leave exactly one subscription.
        /// </summary>
        protected override void AttachEvents()
        {
            base.AttachEvents();
            if (_evaluateJavaScriptInteraction != null)
            {
                _evaluateJavaScriptInteraction.Requested -= EvaluateJavaScriptInteractionOnRequested;
                _evaluateJavaScriptInteraction.Requested += EvaluateJavaScriptInteractionOnRequested;
            }
        }
        
        protected override void DetachEvents()
        {
            if (_evaluateJavaScriptInteraction != null)
            {
                _evaluateJavaScriptInteraction.Requested -= EvaluateJavaScriptInteractionOnRequested;
            }
            base.DetachEvents();
        }

        protected void InjectWebView(TouchInterceptingWebView webView)
        {
            WebView = webView;
        }

        /// <summary>
        /// Creates a WebView with a fixed id when none is given. Clients are installed only if the
        /// WebView has none. The navigation, dialer, deep-link and download handlers, the settings
        /// and touch interception are applied on every call.
        /// </summary>
        protected TouchInterceptingWebView InitializeWebView(TouchInterceptingWebView webView = null)
        {
            if (webView == null)
            {
                webView = new TouchInterceptingWebView(Platform.CurrentActivity);
                webView.Id = 2131297178;
            }

            // For a WebView that already has clients, _extendedWebChromeClient is not replaced and
            // its deep-link event is not subscribed here.
            if (!webView.IsClientSet)
            {
                webView.SetWebViewClient(new EventNotifyingWebViewClient());
                _extendedWebChromeClient = new ExtendedWebChromeClient();
                _extendedWebChromeClient.DeepLinkInvoked += ClientOnDeepLinkInvoked;
                webView.SetWebChromeClient(_extendedWebChromeClient);
            }

            if (webView.WebViewClient is EventNotifyingWebViewClient client)
            {
                client.NavigationStarted += ClientOnNavigationStarted;
                client.NavigationFinished += ClientOnNavigationFinished;
                client.DialerInvoked += ClientOnDialerInvoked;
                client.DeepLinkInvoked += ClientOnDeepLinkInvoked;
            }

            webView.Download += WebViewOnDownload;
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.SetSupportMultipleWindows(false);
            webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            webView.Settings.AllowFileAccessFromFileURLs = false;
            webView.Settings.AllowUniversalAccessFromFileURLs = false;
            webView.Settings.AllowFileAccess = true;
            webView.Settings.MediaPlaybackRequiresUserGesture = false;
            webView.Settings.DomStorageEnabled = true;
            webView.Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
            webView.ShouldInterceptTouch = ShouldWebViewInterceptTouches;
            return webView;
        }
        
        void IValueCallback.OnReceiveValue(Java.Lang.Object value) { }

        /// <summary>
        /// Only queues the script. TryRunQueuedScripts in ClientOnNavigationFinished runs it after
        /// a successful load enables script execution.
        /// </summary>
        private void EvaluateJavaScriptInteractionOnRequested(object sender, MvxValueEventArgs<string> e) => 
            WebView.TryEnqueueScriptToExecute(e.Value);

        private void ClientOnDialerInvoked(object sender, string phoneNumber) => ViewModel.OpenDialer(phoneNumber);

        private void ClientOnDeepLinkInvoked(object sender, Uri uri) => ViewModel.OpenInNativeLauncher(uri);

        /// <summary>
        /// Uses _progress, which OnCreateView creates.
        /// </summary>
        private void ClientOnNavigationStarted(object sender, EventArgs e)
        {
            WebView.Visibility = ViewStates.Invisible;
            _progress.Visibility = ViewStates.Visible;
        }

        private void HideProgressAndShowWebview()
        {
            WebView.Visibility = ViewStates.Visible;
            _progress.Visibility = ViewStates.Gone;
        }

        private void TryHideProgressAndWebviewForMetaTrader()
        {
            // Does nothing unless the view model sets the flag. Otherwise it marks the page
            // unloaded, stops script execution and removes both WebView and spinner from the
            // layout.
            if (!ViewModel.ShouldHideWebViewAndProgressForMetaTrader)
                return;
            
            PageLoaded = false;
            WebView.ShouldExecuteScript = false;
            WebView.Visibility = ViewStates.Gone;
            if (_progress != null)
                _progress.Visibility = ViewStates.Gone;
        }

        private void WebViewOnDownload(object sender, DownloadEventArgs e)
        {
            // PDFs go to the Context helper. For any MIME type, the loading state then ends with
            // the WebView shown and the spinner gone.
            if (e.Mimetype == "application/pdf")
            {
                Context.HandlePdfUrl(e.Url);
            }

            HideProgressAndShowWebview();
        }

        /// <summary>
        /// An async void event handler. A failed load returns at once and leaves the spinner and
        /// the hidden WebView as they are.
        /// </summary>
        private async void ClientOnNavigationFinished(object sender, bool pageLoadedSuccessfully)
        {
            if (!pageLoadedSuccessfully)
                return;

            // The order is: wait, show the WebView, set PageLoaded, enable and start queued
            // scripts without awaiting them, wait for rendering, then remove the spinner. The
            // spinner stays over the visible page during the second wait.
            await Task.Delay(ChartsConstants.WaitingTimeForClosingPreviousPage);
            
            WebView.Visibility = ViewStates.Visible;
            PageLoaded = pageLoadedSuccessfully;

            WebView.ShouldExecuteScript = true;
            WebView.TryRunQueuedScripts().FireAndForget();
            await Task.Delay(ChartsConstants.PossiblePageRenderingTimeMs);
            
            if (_progress != null)
                _progress.Visibility = ViewStates.Gone;
        }

        private void Clear()
        {
            // If the WebView has already moved to another parent, or the container is gone,
            // nothing is removed.
            if (WebView?.Parent != WebViewContainer || WebViewContainer == null)
                return;
            
            WebViewContainer.RemoveView(WebView);
            WebViewContainer.RemoveView(_progress);
        }

        private void ClearParent()
        {
            // An Android view can have only one parent, and AddView throws if it already has one.
            // So the WebView and the current spinner are taken out of any old parent first.
            if (!(WebView?.Parent is ViewGroup group))
                return;

            group.RemoveView(WebView);
            group.RemoveView(_progress);
        }

        /// <summary>
        /// Subclasses call base.Bind and then add their own bindings to the same set before
        /// OnCreateView applies it.
        /// </summary>
        protected virtual void Bind(MvxFluentBindingDescriptionSet<WebBrowserFragmentBase<TViewModel>, TViewModel> set)
        {
            set.Bind(this)
                .For(p => p.JavaScriptEventHandlers)
                .To(vm => vm.JavaScriptEventHandlers);

            set.Bind(this)
                .For(p => p.EvaluateJavaScriptInteraction)
                .To(vm => vm.EvaluateJavaScriptInteraction);
            
            set.Bind(this)
                .For(v => v.Url)
                .To(vm => vm.Url);

            set.Bind(this)
                .For(v => v.PageLoaded)
                .To(vm => vm.PageLoaded);
        }

        /// <summary>
        /// The handler map flows through three steps: find handler types once, build one instance
        /// per type with the map, then register each instance on the WebView.
        /// </summary>
        private void AddNewJavaScriptEventsToHandle()
        {
            CacheTypesOfAllJavaScriptEventHandlers();
            var javaScriptEventHandlersInstances = GetJavaScriptEventHandlersInstances();

            AddJavaScriptEventHandlersToWebView(javaScriptEventHandlersInstances);
        }

        private void AddJavaScriptEventHandlersToWebView(IEnumerable<JavaScriptEventHandler> javaScriptEventHandlersInstances)
        {
            foreach (var javaScriptEventHandler in javaScriptEventHandlersInstances)
            {
                // Removing the name first means a new handler map replaces the earlier bridge
                // object under the same JavaScript name.
                WebView.RemoveJavascriptInterface(javaScriptEventHandler.NameInJavaScriptCode);
                WebView.AddJavascriptInterface(javaScriptEventHandler, javaScriptEventHandler.NameInJavaScriptCode);
            }
        }

        private IEnumerable<JavaScriptEventHandler> GetJavaScriptEventHandlersInstances()
        {
            var javaScriptEventHandlersInstances = new List<JavaScriptEventHandler>();
            foreach (var javaScriptEventHandlerType in _cachedJavaScriptEventHandlersTypes)
            {
                try
                {
                    // Each type needs a constructor that takes the handler map. A
                    // TargetInvocationException from a constructor skips that type, and the
                    // remaining types are still built.
                    var instance =
                        (JavaScriptEventHandler) Activator.CreateInstance(
                            javaScriptEventHandlerType, _javaScriptEventHandlers);
                    javaScriptEventHandlersInstances.Add(instance);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    var isClientHasNotSubscribedException = e.InnerException?.GetType() ==
                                                            typeof(SOLRIRO.FenvaRex.Common.Exceptions.CiException<ArgumentNullException>);
                }
            }

            return javaScriptEventHandlersInstances;
        }

        private void CacheTypesOfAllJavaScriptEventHandlers()
        {
            if (_cachedJavaScriptEventHandlersTypes != null)
                return;
            // Scans the assembly of the concrete fragment type, not this base class. Only
            // non-abstract types whose direct base is JavaScriptEventHandler are included; deeper
            // subclasses are left out.
            _cachedJavaScriptEventHandlersTypes = GetType().Assembly.GetTypes()
                .Where(m =>
                    m.IsAbstract == false &&
                    m.BaseType == typeof(JavaScriptEventHandler)).ToList();
        }

        protected WebBrowserFragmentBase()
        {
        }
    }
}
