/*
 * Hosts a WebView and a centred progress spinner in a FrameLayout. Initialize needs an Activity,
 * creates the WebView through RunOnUiThread and then adds the spinner. Setting Url hides the page,
 * shows the spinner and starts a load. FinishedLoading from SimpleWebViewClient then shows the
 * page and hides the spinner. JavaScriptEventHandlers exposes a dictionary of callbacks to page
 * scripts through a MarketJavaScriptEventHandler. Dispose unhooks the client event and stops
 * loading.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using FenvaRex.Mobile.Droid.Utilities.JavaScriptEventHandlers;
using Java.Lang;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Droid.Controls.Web
{
    public class SimpleWebViewControl : FrameLayout
    {
        private ProgressBar _progress;
        private WebView _webView;
        private string _url;
        private IDictionary<string, Action<string>> _javaScriptEventHandlers;

        public SimpleWebViewControl(Context context) : base(context)
        {
            Initialize();
        }

        public SimpleWebViewControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SimpleWebViewControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public SimpleWebViewControl(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        /// <summary>
        /// This constructor does not call Initialize, so _webView and _progress stay null in a
        /// wrapper created this way.
        /// </summary>
        protected SimpleWebViewControl(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Url
        {
            get => _url;
            set
            {
                // Assigning the same URL again is ignored, so it never triggers a reload.
                if (_url == value)
                    return;
                
                _url = value; 

                _webView.Visibility = ViewStates.Invisible;
                _progress.Visibility = ViewStates.Visible;

            // An empty or whitespace URL leaves the spinner visible and the WebView hidden, and
            // nothing is loaded.
            if (string.IsNullOrWhiteSpace(_url))
                return;

                _webView.LoadUrl(_url);
            }
        }

        public IDictionary<string, Action<string>> JavaScriptEventHandlers
        {
            get => _javaScriptEventHandlers;
            set
            {
                _javaScriptEventHandlers = value;
                
                if (_javaScriptEventHandlers is null)
                    return;
                
                // A new handler is built on each assignment. Removing the interface by its name
                // first makes the new handler replace the old one instead of sitting beside it.
                // Android exposes an added interface to scripts from the next page load onward.
                var jsHandler = new MarketJavaScriptEventHandler(_javaScriptEventHandlers);
                
                _webView.RemoveJavascriptInterface(jsHandler.NameInJavaScriptCode);
                _webView.AddJavascriptInterface(jsHandler, jsHandler.NameInJavaScriptCode);
            }
        }

        public override void SetBackgroundColor(Color color)
        {
            base.SetBackgroundColor(color);
            _webView.SetBackgroundColor(color);
        }

        public void SetProgressColor(Color color)
        {
            var filter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcIn);
            // SrcIn tints the spinner drawable with the colour while keeping its shape. Nothing
            // happens if there is no indeterminate drawable.
            _progress.IndeterminateDrawable?.SetColorFilter(filter);
        }

        protected override void Dispose(bool disposing)
        {
            if (_webView is not null)
            {
                // Unsubscribing before the reference is dropped stops the client from calling back
                // into this disposed control.
                if (_webView.WebViewClient is SimpleWebViewClient clt)
                    clt.FinishedLoading -= WebClientOnFinishedLoading;
                
                _webView.StopLoading();
                _webView = null;
            }

            base.Dispose(disposing);
        }

        private void Initialize()
        {
            // A context that is not an Activity, such as the application context, throws here.
            if (Context is not Android.App.Activity activity)
                throw new CiException("Context must be of Activity type");

            // On the UI thread RunOnUiThread runs the action at once, so the WebView is added
            // before the spinner and the spinner draws on top of it.
            activity.RunOnUiThread(() =>
            {
                _webView = new WebView(Context);
                _webView.Settings.JavaScriptEnabled = true;
                _webView.Settings.SetSupportMultipleWindows(false);
                _webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                _webView.Settings.DomStorageEnabled = true;
                _webView.Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
                
                var webViewClient = new SimpleWebViewClient();
                webViewClient.FinishedLoading += WebClientOnFinishedLoading;
                _webView.SetWebViewClient(webViewClient);

                _webView.Visibility = ViewStates.Invisible;
                
                AddView(_webView);
            });

            _progress = new ProgressBar(Context);
            AddView(_progress, new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Center));
        }
        
        /// <summary>
        /// The success flag is ignored: the page is shown and the spinner removed whether the load
        /// succeeded or failed. The null checks cover calls that arrive after Dispose has cleared
        /// _webView.
        /// </summary>
        private void WebClientOnFinishedLoading(object sender, bool e)
        {
            if (_webView is not null)
                _webView.Visibility = ViewStates.Visible;

            if (_progress is not null)
                _progress.Visibility = ViewStates.Gone;
        }
    }
}
