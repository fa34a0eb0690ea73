/*
 * Clears web content data. On iOS 9 and later it asks the default WKWebsiteDataStore for records
 * of four data types and removes those types through each record. On older systems it clears the
 * shared URL cache and the default session configuration's cache, then calls
 * CookieRemover.Refresh. RemoveWebViewFromCache loads an empty HTML string into a given web view
 * on every version, stopping its current load first only on older systems.
 */
using UIKit;
using Foundation;
using WebKit;
using System.Linq;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.iOS.Controls;

namespace FenvaRex.Mobile.iOS.Services
{
    public class WebViewProvider : IWebViewProvider
    {
        
        public void RemoveCache()
        {
            if (UIDevice.CurrentDevice.CheckSystemVersion(9, 0))
            {
                //force webview refreshing by deleting cached data
                var cacheSet = new NSSet(new[]
                {
                    WKWebsiteDataTypes.Cookies,
                    WKWebsiteDataTypes.DiskCache,
                    WKWebsiteDataTypes.MemoryCache,
                    WKWebsiteDataTypes.OfflineWebApplicationCache
                });

                var removeCache = WebKit.WKWebsiteDataStore.DefaultDataStore;

                // The records arrive in a completion callback, so RemoveCache returns before any
                // data is removed.
                removeCache.FetchDataRecordsOfTypes(cacheSet,
                    records =>
                    {
                        foreach (var cachedItem in records)
                        {
                            var cacheNameArr = cachedItem.DataTypes.ToArray<NSString>();

                            // Keeps only those of the record's data types that match one of the
                            // four names, which are the same types requested in cacheSet.
                            var cacheArr = (from cachedName in cacheNameArr
                                            where (cachedName == "WKWebsiteDataTypeCookies" || cachedName == "WKWebsiteDataTypeMemoryCache"
                                            || cachedName == "WKWebsiteDataTypeDiskCache" || cachedName == "WKWebsiteDataTypeOfflineWebApplicationCache")
                                            select cachedName).ToArray();


                            // Each call gets the full records array together with the current
                            // record's types. With one record holding cookies and another holding
                            // disk cache, the first call removes cookies and the second removes
                            // disk cache, each for both records.
                            removeCache.RemoveDataOfTypes(
                            new NSSet(cacheArr)
                            , records, null);
                        }

                    });
            }
            else
            {

                // The fallback clears cached responses from both the shared cache and the default
                // configuration's cache.
                NSUrlCache.SharedCache.RemoveAllCachedResponses();
                NSUrlSessionConfiguration configuration = NSUrlSessionConfiguration
                                                    .DefaultSessionConfiguration;
                configuration.URLCache.RemoveAllCachedResponses();
                configuration.Dispose();
                CookieRemover.Refresh();
            }
        }

        public void RemoveWebViewFromCache(CiWebView webView)
        {
            if (UIDevice.CurrentDevice.CheckSystemVersion(9, 0))
            {

            }
            else
            {
                // Only on older systems is the current load stopped before the empty page replaces
                // it.
                webView.StopLoading();
            }
            // Runs on every version: loads empty HTML, then resizes the view and reloads its input
            // views.
            webView.LoadHtmlString(string.Empty, webView.NavigationTitle);
            webView.SizeToFit();
            webView.ReloadInputViews();
        }
    }
}
