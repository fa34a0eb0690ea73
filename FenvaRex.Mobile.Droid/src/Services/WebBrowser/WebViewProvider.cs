/*
 * Caches web views so that screens reuse them instead of building new ones. General views are
 * keyed by a view model type's name and chart views by chart size, both in one dictionary.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.Chart;
using FenvaRex.Mobile.Droid.Controls.App;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Services.WebBrowser
{
    public class WebViewProvider : IWebViewProvider
    {
        /// <summary>
        /// Views are created with the activity current at first request and are reused until
        /// RemoveCache.
        /// </summary>
        private readonly Dictionary<string, TouchInterceptingWebView> _webViewsDictionary = new Dictionary<string, TouchInterceptingWebView>();

        public TouchInterceptingWebView GetWebViewFor(Type vmType)
        {
            // The type's full name, e.g. a namespaced view model class name, is the cache key.
            string key = vmType.ToString();
            _webViewsDictionary.TryGetValue(key, out TouchInterceptingWebView? value);

            if (value == null)
            {
                value = new TouchInterceptingWebView(Platform.CurrentActivity);
                _webViewsDictionary[key] = value;
            }
            return value;
        }

        public MarketWebView GetChartWebViewFor(ChartSize chartSize)
        {
            string key = chartSize.ToString();
            _webViewsDictionary.TryGetValue(key, out TouchInterceptingWebView? value);

            if (value == null)
            {
                value = new MarketWebView(chartSize, Platform.CurrentActivity);
                // Chart settings are applied only when the view is created; a cached view is
                // returned as it is.
                value.Settings.JavaScriptEnabled = true;
                value.Settings.DomStorageEnabled = true;
                value.Settings.BuiltInZoomControls = false;
                value.ShouldInterceptTouch = true;
                _webViewsDictionary[key] = value;
            }
            // The stored value is typed as the base view, so it is cast back to MarketWebView.
            return (MarketWebView)value;
        }

        public void RemoveCache()
        {
            // Clears the entries without disposing the views, so the next requests create new
            // views bound to whichever activity is current then.
            _webViewsDictionary.Clear();
        }
    }
}
