/*
 * Relays network capability changes from Android's connectivity callback to a .NET event, passing
 * the Network as the sender.
 */
using System;
using Android.Net;

namespace FenvaRex.Mobile.Droid.Services
{
    public class NetworkStateWatcher : ConnectivityManager.NetworkCallback
    {
        public event EventHandler<NetworkCapabilities> CapabilitiesChanged;

        public override void OnCapabilitiesChanged(Network network, NetworkCapabilities networkCapabilities)
        {
            // Runs the base callback before notifying subscribers.
            base.OnCapabilitiesChanged(network, networkCapabilities);

            CapabilitiesChanged?.Invoke(network, networkCapabilities);
        }
    }
}
