/*
 * Tracks whether the default Android network gives restricted internet, meaning it reports the
 * Internet capability but not Validated. A NetworkStateWatcher is registered with the connectivity
 * manager, and each capability change starts a fire-and-forget refresh that waits 500 ms and is
 * cancelled by any newer change, so only the last change in a burst is applied. When the
 * restricted flag flips, subscribers are notified if the base-class network access value changed
 * too; otherwise only an analytics event is sent. StartWatching and StopWatching can be called
 * repeatedly, since both remove the handler and callback before anything is added.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using MvvmCross.Plugin.Messenger;
using Microsoft.Maui.Networking;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using SOLRIRO.FenvaRex.Common.Enums;
using MapsterMapper;

namespace FenvaRex.Mobile.Droid.Services;

public class DroidConnectivityWatcher : ConnectivityWatcher
{
    private readonly ConnectivityManager _connectivityManager;
    private readonly NetworkStateWatcher _networkStateWatcher;

    /// <summary>
    /// Token source of the refresh currently waiting; each new refresh cancels it and replaces it
    /// under the lock below.
    /// </summary>
    private CancellationTokenSource _refreshNetworkCts;
    private readonly object _refreshNetworkCtsCreationLock = new object();

    public DroidConnectivityWatcher(
        IMvxMessenger mvxMessenger,
        IMapper mapper,
        Lazy<IDebugAnalyticsService> debugAnalyticsService)
        : base(
            mvxMessenger,
            mapper,
            debugAnalyticsService)
    {
        _networkStateWatcher = new NetworkStateWatcher();

        _connectivityManager = Application.Context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;
    }

    public override void StartWatching()
    {
        base.StartWatching();

        // Removing before adding keeps exactly one subscription when StartWatching runs more than
        // once.
        _networkStateWatcher.CapabilitiesChanged -= NetworkStateWatcherOnCapabilitiesChanged;
        _networkStateWatcher.CapabilitiesChanged += NetworkStateWatcherOnCapabilitiesChanged;

        try
        {
            // Android throws IllegalArgumentException when the callback is not registered, which
            // is the normal case on the first start, so it is ignored here.
            _connectivityManager.UnregisterNetworkCallback(_networkStateWatcher);
        }
        catch (Java.Lang.IllegalArgumentException)
        {
        }

        _connectivityManager.RegisterDefaultNetworkCallback(_networkStateWatcher);
    }

    public override void StopWatching()
    {
        base.StopWatching();

        _networkStateWatcher.CapabilitiesChanged -= NetworkStateWatcherOnCapabilitiesChanged;

        try
        {
            _connectivityManager.UnregisterNetworkCallback(_networkStateWatcher);
        }
        catch (Java.Lang.IllegalArgumentException)
        {
        }
    }

    private void NetworkStateWatcherOnCapabilitiesChanged(object sender, NetworkCapabilities networkCapabilities)
    {
        // Not awaited, so the network callback returns at once.
        RefreshNetworkState(networkCapabilities)
            .FireAndForget();
    }

    private async Task RefreshNetworkState(NetworkCapabilities networkCapabilities,
        bool forceImmediateRefresh = false)
    {
        CancellationTokenSource cts;

        lock (_refreshNetworkCtsCreationLock)
        {
            _refreshNetworkCts?.Cancel();
            cts = new CancellationTokenSource();
            _refreshNetworkCts = cts;
        }

        // Snapshot taken before the wait so the result is compared against the state this refresh
        // started from.
        var currentNetworkAccess = CurrentNetworkAccess;
        var isInternetRestricted = IsInternetRestricted;

        // A null capabilities object counts as having neither capability, which makes the
        // connection unrestricted.
        var hasInternetCapability = networkCapabilities?.HasCapability(NetCapability.Internet) ?? false;
        var hasValidatedCapability = networkCapabilities?.HasCapability(NetCapability.Validated) ?? false;

        try
        {
            if (!forceImmediateRefresh)
            {
                // when the network state changes, the properties of network capabilities may be updated after the state change is reported.
                // wait half a second here to allow the capabilities to be updated first.
                await Task.Delay(millisecondsDelay: 500, cts.Token);
            }
        }
        catch (OperationCanceledException)
        {
            // this method is called again before the internet access state refresh is completed,
            // therefore only the latest of the refresh results will be taken into account
        }

        // A cancelled token here means a newer change has started its own refresh, so this one
        // stops without touching state.
        if (!forceImmediateRefresh && cts.IsCancellationRequested)
            return;

        // Example: Internet true and Validated false gives true; both true, or Internet false,
        // gives false.
        IsInternetRestricted = hasInternetCapability && !hasValidatedCapability;

        if (isInternetRestricted != IsInternetRestricted)
        {
            // we only call back out when the connection changes
            var debugMessage = $"Internet status changed. Is restricted: {IsInternetRestricted}";
            AnotarLogger.Info($"Method: 'Task RefreshNetworkState(NetworkCapabilities, Boolean)'. Line: ~118. {debugMessage}");

            // Same access value as before means only the restricted flag changed, which is
            // reported to analytics rather than to subscribers.
            var newNetworkAccess = CurrentNetworkAccess;
            if (currentNetworkAccess == newNetworkAccess)
            {
                //The current platform has confusing ConnectivityProfile API (Only works when connected to network)
                DebugAnalyticsService.Value.TrackInternetStatusEvent(
                    IsInternetRestricted,
                    newNetworkAccess,
                    Connectivity.ConnectionProfiles);
            }
            else
            {
                NotifyAboutConnectionChanged(newNetworkAccess);
            }
        }
    }
    
    private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger($"FenvaRex.Mobile.Droid.Services.DroidConnectivityWatcher");

}
