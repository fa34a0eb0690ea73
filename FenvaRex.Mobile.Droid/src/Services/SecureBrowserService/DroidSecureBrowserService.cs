/*
 * Opens URLs in a Custom Tab and prefers a browser that supports Custom Tabs. OpenUrl rejects
 * blank strings, logs any launch error instead of throwing, and always returns a completed task.
 * The browser package is looked up once and cached. The lookup tries the default browser first,
 * then any installed browser that can view the URL. If neither is found, the intent is launched
 * with no package set, so Android picks the handler.
 */
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using AndroidX.Browser.CustomTabs;
using FenvaRex.Mobile.Core.Helpers;
using Microsoft.Maui.ApplicationModel;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.Shared.Abstractions.Services;
using Uri = Android.Net.Uri;

namespace FenvaRex.Mobile.Droid.Services.SecureBrowserService;

/// <summary>
/// Based on @link: https://github.com/xamarin/Essentials/blob/master/Xamarin.Essentials/WebAuthenticator/WebAuthenticator.android.cs
/// </summary>
[SingleInstanceIoCRegistration(useIntefaceAsKey: false)]
public class DroidSecureBrowserService : ISecureBrowserService
{
    private static readonly Logger AnotarLogger = LogManager.GetLogger("FenvaRex.Mobile.Droid.Services.SecureBrowserService.DroidSecureBrowserService");
    /// <summary>
    /// Null means not looked up yet, empty means looked up with nothing found, and any other value
    /// is the package to target. The cache lasts as long as this singleton instance, so a browser
    /// installed later is not picked up.
    /// </summary>
    private string _customTabsBrowserPackage;

    public Task OpenUrl(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            var message = "Passed url is null or whitespace";
            AnotarLogger.Warn(LogHelper.MethodCreateMessage(this, message));
            return Task.CompletedTask;
        }

        try
        {
            OpenCustomTabsOrExternalBrowser(url);
        }
        catch (Exception ex)
        {
            var message = "Error while launching CustomTabs intent";
            AnotarLogger.ErrorException(LogHelper.MethodCreateMessage(this, message), ex);
        }

        return Task.CompletedTask;
    }

    private void OpenCustomTabsOrExternalBrowser(string url)
    {
        var context = Platform.CurrentActivity;
        var uri = Uri.Parse(url);

        var builder = new CustomTabsIntent.Builder();
        var customTabsIntent = builder.Build();

        if (_customTabsBrowserPackage == null)
        {
            _customTabsBrowserPackage =
                GetDefaultBrowserThatSupportsCustomTabs(context) ?? GetInstalledBrowserThatSupportsCustomTabs(context, uri);

            // The empty string stops the lookup from repeating on every call and still fails the
            // IsNullOrEmpty check below.
            if (_customTabsBrowserPackage == null)
            {
                _customTabsBrowserPackage = string.Empty;
            }
        }

        if (!_customTabsBrowserPackage.IsNullOrEmpty())
        {
            // The flags are added only when a package is pinned. NewTask allows starting from a
            // non-activity context, while SingleTop and ReorderToFront reuse an existing instance
            // instead of stacking a new one.
            customTabsIntent.Intent.SetPackage(_customTabsBrowserPackage);
            customTabsIntent.Intent.AddFlags(ActivityFlags.NewTask);
            customTabsIntent.Intent.AddFlags(ActivityFlags.SingleTop);
            customTabsIntent.Intent.AddFlags(ActivityFlags.ReorderToFront);
        }

        try
        {
            // ActivityNotFoundException is logged here; any other exception propagates to the
            // catch in OpenUrl.
            customTabsIntent.LaunchUrl(context, uri);
        }
        catch (ActivityNotFoundException)
        {
            var message = "No browser to handle CustomTabs intent";
            AnotarLogger.Error(LogHelper.MethodCreateMessage(this, message));
        }
    }

    private static string GetInstalledBrowserThatSupportsCustomTabs(Context context, Uri uri)
    {
        // Lists every activity that can view this URI and takes their package names.
        // CustomTabsClient then picks one that offers a Custom Tabs service, and the true argument
        // ignores the default-browser preference.
        Intent intent = new Intent(Intent.ActionView, uri);
        List<string> installedBrowsers = QueryIntentActivities(context.PackageManager, intent)
            .Select(info => info.ActivityInfo.PackageName).ToList();

        if (!installedBrowsers.Any())
        {
            return null;
        }

        return CustomTabsClient.GetPackageName(context, installedBrowsers, true);
    }

    private static string GetDefaultBrowserThatSupportsCustomTabs(Context context)
    {
        // A null package list makes CustomTabsClient check only the default browser, and it
        // returns null when that browser lacks Custom Tabs support.
        return CustomTabsClient.GetPackageName(context, null);
    }

    private static IList<ResolveInfo> QueryIntentActivities(PackageManager pm, Intent intent)
    {
        IList<ResolveInfo> installedBrowsers;
        // API 33 added the ResolveInfoFlags overload; lower versions use the int-flag overload,
        // with the obsolete warning suppressed.
        if ((int)Build.VERSION.SdkInt >= 33)
        {
            installedBrowsers = QueryIntentActivities33AndAbove(pm, intent);
        }
        else
        {
            installedBrowsers = QueryIntentActivitiesPre33(pm, intent);
        }

        return installedBrowsers;
    }

    private static IList<ResolveInfo> QueryIntentActivities33AndAbove(PackageManager pm, Intent intent)
    {
        return pm.QueryIntentActivities(intent,
            PackageManager.ResolveInfoFlags.Of((long)PackageInfoFlags.MatchAll));
    }

#pragma warning disable CS0618 // Type or member is obsolete
    private static IList<ResolveInfo> QueryIntentActivitiesPre33(PackageManager pm, Intent intent)
    {
        return pm.QueryIntentActivities(intent, PackageInfoFlags.MatchAll);
    }
#pragma warning restore CS0618 // Type or member is obsolete
}
