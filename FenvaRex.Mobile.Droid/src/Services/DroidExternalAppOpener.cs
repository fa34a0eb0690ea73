/*
 * Opens the Android app named by the id query parameter of a store link: its launch intent if
 * installed, otherwise a market details intent for that package, and if no activity handles that
 * intent, a view intent for the original link.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Microsoft.Maui.ApplicationModel;
using Uri = Android.Net.Uri;

namespace FenvaRex.Mobile.Droid.Services
{
    using Microsoft.Maui.Networking;
    using System.Web;
    using SOLRIRO.Shared.Abstractions.Services;

    public class DroidExternalAppOpener : IExternalAppOpener
    {
        private const string MarketPathPrefix = "market://details?id=";
        public bool CanExtractApplicationId(string storeLink)
        {
            return !string.IsNullOrWhiteSpace(ExtractPackageName(storeLink));
        }

        public void OpenAppOrStore(string storeLink)
        {
            var packageName = ExtractPackageName(storeLink);
            // Without an id nothing is opened.
            if (string.IsNullOrEmpty(packageName))
            {
                return;
            }
            var activity = Platform.CurrentActivity;
            // Null when the package has no launch intent, for instance when it is not installed,
            // or when there is no current activity.
            var intent = activity?.PackageManager?.GetLaunchIntentForPackage(packageName);

            if (intent is null)
            {
                intent = new Intent(Intent.ActionView);
                intent.SetData(Uri.Parse($"{MarketPathPrefix}{packageName}"));
            }

            intent.AddFlags(ActivityFlags.NewTask);
            try
            {
                activity?.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                var uri = Uri.Parse(storeLink);
                var playIntent = new Intent(Intent.ActionView, uri);
                activity?.StartActivity(playIntent);
            }
        }

        private static string ExtractPackageName(string storeLink)
        {
            if (string.IsNullOrWhiteSpace(storeLink)) return null;

            // Example: a link ending in details?id=a.b&hl=en yields the query ?id=a.b&hl=en and
            // the id a.b; a link without ? yields null.
            var queryStartIndex = storeLink.IndexOf('?');
            var queryString =
                queryStartIndex >= 0 ? storeLink[queryStartIndex..] // copy including "?"
                    : "";
            
            return HttpUtility.ParseQueryString(queryString).Get("id");
        }
    }
}
