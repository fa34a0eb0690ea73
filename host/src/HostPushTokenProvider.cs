// Stand-in for the device's push provider (Firebase on Android, APNs on iOS): it issues one token for
// this app on this machine and hands it to whoever registers for tokens.
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;

namespace FenvaRex.Host
{
    public class HostPushTokenProvider : IPushTokenProvider
    {
        private readonly string _token = "console-push-" + Guid.NewGuid().ToString("N");

        public Task RegisterForPushTokensAsync(Action<string> onNewToken)
        {
            onNewToken(_token);
            return Task.CompletedTask;
        }
    }
}
