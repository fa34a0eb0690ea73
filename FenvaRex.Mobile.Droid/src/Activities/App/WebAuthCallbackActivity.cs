/*
 * Receives browser redirects on the xmdcallback scheme and passes them to MAUI's WebAuthenticator
 * callback handling. NoHistory keeps it off the back stack.
 */
using Android.App;
using Android.Content.PM;
using Microsoft.Maui.Authentication;

namespace FenvaRex.Mobile.Droid.Activities.App
{
    [Activity(NoHistory = true, LaunchMode = LaunchMode.SingleTop, Exported = true)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
        DataScheme = "xmdcallback")]
    public class WebAuthCallbackActivity : WebAuthenticatorCallbackActivity
    {
    }
}
