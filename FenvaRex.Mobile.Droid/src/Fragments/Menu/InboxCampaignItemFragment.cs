/*
 * Hosts one inbox campaign by adding a CiInboxDetailFragment for it as a child fragment. When the
 * child's view is created, the WebView inside it is found and kept invisible behind a progress
 * bar. Once the page has loaded, a script is injected on the UI thread, either adding
 * theme-colored body CSS or only wrapping a callback. Either way the script calls back into
 * DocumentLoaded through a registered JavaScript interface, and DocumentLoaded swaps the progress
 * bar for the WebView. The campaign's DoNotOverrideCSS attribute picks the script and decides
 * whether the root is painted white.
 */
using System.Drawing;
using Android.OS;
using Android.Content.Res;
using Android.Views;
using Android.Webkit;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Delegates;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.JavaBindings.Localytics;
using FenvaRex.Mobile.Droid.Listeners;
using LocalyticsMaui.Android;
using MvvmCross;
using Java.Interop;
using SOLRIRO.FenvaRex.Common.Extensions;
using Polly;
using SOLRIRO.Inbox.Application.Services.Interfaces;

namespace FenvaRex.Mobile.Droid.Fragments.Menu
{
    public class InboxCampaignItemFragment : Fragment
    {
        /// <summary>
        /// Theme colors are read from the repository on every access rather than cached.
        /// </summary>
        private static Color HighEmphasisTextColor => ThemeRepositoryLocator.Repository["highEmphasisTextColor"];
        private static Color PrimaryBackgroundColor => ThemeRepositoryLocator.Repository["primaryBackgroundColor"];
        private static Color ActivityIndicatorColor => ThemeRepositoryLocator.Repository["activityIndicatorColor"];

        private const string InboxCampaignJavaScriptInterface = nameof(InboxCampaignJavaScriptInterface);
        private const string InboxCampaignArgumentKey = "inboxCampaign";
        private const int FullProgress = 100;
        /// <summary>
        /// This is the pause between attempts to inject the script while the page is still loading.
        /// </summary>
        private readonly TimeSpan _retryDelay = TimeSpan.FromMilliseconds(100);

        private WebView _webView;
        private CiInboxDetailFragment _localyticsFragment;
        private ContentLoadingProgressBar _busyProgressBar;
        private CiFragmentLifecycleCallbacks _fragmentLifecycleCallbacks;

        private ICssService _cssService;
        private ICssService CssService => _cssService ??= Mvx.IoCProvider.Resolve<ICssService>()!;
        
        private IJavaScriptService _javaScriptService;
        private IJavaScriptService JavaScriptService => _javaScriptService ??= Mvx.IoCProvider.Resolve<IJavaScriptService>()!;

        /// <summary>
        /// Every injected script is handed this statement, which calls DocumentLoaded through the
        /// interface registered on the WebView under the constant's name.
        /// </summary>
        private string DocumentLoadedCallback => $"{InboxCampaignJavaScriptInterface}.DocumentLoaded();";
        
        private bool DoNotOverrideCssOnSpecificInboxCampaign { get; set; }

        private bool CanOverrideCssForInboxCampaigns => true;

        /// <summary>
        /// CanOverrideCssForInboxCampaigns is always true, so this depends only on the campaign's
        /// DoNotOverrideCSS attribute. When that key is absent, CSS is injected.
        /// </summary>
        private bool ShouldOverrideCss => CanOverrideCssForInboxCampaigns && !DoNotOverrideCssOnSpecificInboxCampaign;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            LocalyticsMaui.Android.InboxCampaign inboxCampaign = Arguments.GetParcelable(InboxCampaignArgumentKey) as LocalyticsMaui.Android.InboxCampaign;
            // A missing campaign or missing attributes count as no DoNotOverrideCSS key, so CSS is
            // overridden by default.
            DoNotOverrideCssOnSpecificInboxCampaign = inboxCampaign?.Attributes?.ContainsKey("DoNotOverrideCSS") ?? false;
            _localyticsFragment = CiInboxDetailFragment.NewInstance(inboxCampaign);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.fragment_inboxcampaign_item, container, false);
            OverrideDefaultBackgroundColorIfNeeded(root);
            _busyProgressBar = root.FindViewById<ContentLoadingProgressBar>(Resource.Id.busyProgressBar)!;
            _busyProgressBar.IndeterminateTintList = ColorStateList.ValueOf(ActivityIndicatorColor.ToAndroidColor());
            _busyProgressBar.Visibility = ViewStates.Visible;
            // Callbacks are registered non-recursively, so only direct child fragments such as the
            // detail fragment trigger them. They are unregistered in OnDestroyView, which keeps
            // one registration per created view.
            _fragmentLifecycleCallbacks = new CiFragmentLifecycleCallbacks { OnFragmentViewCreatedDelegate = OnFragmentViewCreatedDelegate, OnFragmentViewDestroyedDelegate = OnFragmentViewDestroyedDelegate };
            ChildFragmentManager.RegisterFragmentLifecycleCallbacks(_fragmentLifecycleCallbacks, false);
            // Adding is skipped when a child already occupies the container, as after state
            // restoration, so the detail fragment is never added twice.
            if (ChildFragmentManager.FindFragmentById(Resource.Id.localyticsFragmentContainer) == null)
            {
                ChildFragmentManager.BeginTransaction()
                                    .Add(Resource.Id.localyticsFragmentContainer, _localyticsFragment)
                                    .Commit();
            }
            return root;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            ChildFragmentManager.UnregisterFragmentLifecycleCallbacks(_fragmentLifecycleCallbacks);
        }

        /// <summary>
        /// Page script calls this method. Export exposes it to Java, and JavascriptInterface lets
        /// the WebView call it. It runs off the UI thread, so the local copy guards against
        /// _webView being cleared meanwhile, and the view changes are posted to the UI thread.
        /// </summary>
        [Export(nameof(DocumentLoaded))]
        [JavascriptInterface]
        public void DocumentLoaded()
        {
            WebView webView = _webView;
            if (webView == null)
            {
                return;
            }

            webView.Post(() =>
            {
                _busyProgressBar.Visibility = ViewStates.Gone;
                webView.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// When CSS is injected, the page gets theme colors and the layout's background is kept.
        /// Otherwise the root is painted white.
        /// </summary>
        private void OverrideDefaultBackgroundColorIfNeeded(View root)
        {
            if (ShouldOverrideCss)
            {
                return;
            }
            
            root.SetBackgroundColor(Android.Graphics.Color.White);
        }

        private void OnFragmentViewCreatedDelegate(FragmentManager fm, Fragment f, View v, Bundle savedInstancestate)
        {
            // The WebView starts invisible and only DocumentLoaded shows it, so the progress bar
            // covers the page until the injected script has run.
            _webView = v.FindView<WebView>();
            _webView.Visibility = ViewStates.Invisible;
            _webView.AddJavascriptInterface(this, InboxCampaignJavaScriptInterface);
            InjectJavaScriptWhenWebViewIsReady(v);
        }

        private void OnFragmentViewDestroyedDelegate(FragmentManager fm, Fragment f)
        {
            // Clearing _webView makes a pending DocumentLoaded return early and makes
            // InjectJavaScript report success, which ends the retry loop.
            _webView?.RemoveJavascriptInterface(InboxCampaignJavaScriptInterface);
            _webView = null;
        }

        private void InjectJavaScriptWhenWebViewIsReady(View view)
        {
            // Retries every 100 ms, without limit, for as long as an attempt returns false. The
            // returned task is not awaited, so the loop runs in the background.
            Policy
                .HandleResult<bool>(x => !x)
                .WaitAndRetryForeverAsync(x => _retryDelay)
                .ExecuteAsync(() => InjectJavaScriptOnMainThread(view));
        }

        private Task<bool> InjectJavaScriptOnMainThread(View view)
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // WebView members must be read on the UI thread, so the check runs in a posted action.
            // Its result reaches the retry loop through the completion source.
            view.Post(() =>
            {
                var result = InjectJavaScript();
                taskCompletionSource.TrySetResult(result);
            });

            return taskCompletionSource.Task;
        }

        private bool InjectJavaScript()
        {
            if (_webView == null)
            {
                // Returning true when there is no WebView stops the retries instead of waiting for
                // a view that is gone.
                return true;
            }

            // The page counts as loaded only with a non-empty URL and progress at 100. For
            // example, progress 80 returns false, and the attempt repeats after the delay.
            bool isPageLoaded = !_webView.Url.IsNullOrEmpty() && _webView.Progress == FullProgress;

            if (!isPageLoaded)
            {
                return false;
            }

            string script = ShouldOverrideCss ? CreateScriptAddingCss() : CreateScriptInformingThatDocumentHasLoaded();

            // No result callback is passed here. Completion is signalled by the script itself
            // calling DocumentLoaded.
            _webView.EvaluateJavascript(script, null);

            return true;
        }

        private string CreateScriptAddingCss()
        {
            // Both colors come from the current theme as hex strings and build the body CSS.
            // InjectCss receives that CSS together with the DocumentLoaded callback.
            string primaryBackgroundColor = PrimaryBackgroundColor.ToHexString(true);
            string primaryTextColor = HighEmphasisTextColor.ToHexString(true);
            string fixedBodyColorCss = CssService.SetBodyColor(primaryBackgroundColor, primaryTextColor);

            return JavaScriptService.InjectCss(fixedBodyColorCss, DocumentLoadedCallback);
        }

        private string CreateScriptInformingThatDocumentHasLoaded()
        {
            // This path is used when the campaign opts out of CSS, so the script carries only the
            // callback, passed through OnReady.
            return JavaScriptService.OnReady(DocumentLoadedCallback);
        }

        public static InboxCampaignItemFragment NewInstance(InboxCampaign inboxCampaign)
        {
            InboxCampaignItemFragment fragment = new InboxCampaignItemFragment();

            var payload = new Bundle();
            // The campaign travels in the arguments bundle under the key OnCreate reads, so it is
            // still available when the fragment is recreated.
            payload.PutParcelable(InboxCampaignArgumentKey, inboxCampaign);
            fragment.Arguments = payload;

            return fragment;
        }
    }
}
