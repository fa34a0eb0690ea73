/*
 * Hands out web views by view model type and chart web views by chart size, and can clear its
 * cache.
 */
using FenvaRex.Mobile.Core.Enums.Chart;
using FenvaRex.Mobile.Droid.Controls.App;
using System;

namespace FenvaRex.Mobile.Droid.Services.WebBrowser
{
    public interface IWebViewProvider 
    {
        TouchInterceptingWebView GetWebViewFor(Type vmType);
        MarketWebView GetChartWebViewFor(ChartSize chartSize);
        void RemoveCache();
    }    
}
