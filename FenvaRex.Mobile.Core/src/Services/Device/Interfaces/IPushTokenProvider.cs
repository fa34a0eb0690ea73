using System;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Device.Interfaces
{
    /// <summary>
    /// The device's push provider: it hands each push token it issues for this app to the callback.
    /// </summary>
    public interface IPushTokenProvider
    {
        Task RegisterForPushTokensAsync(Action<string> onNewToken);
    }
}
