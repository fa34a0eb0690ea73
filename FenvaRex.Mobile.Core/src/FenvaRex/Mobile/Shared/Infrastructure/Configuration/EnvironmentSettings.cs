using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Shared.Infrastructure.Configuration
{
    /// <summary>
    /// What the environment the app runs in offers.
    /// </summary>
    public class EnvironmentSettings
    {
        public static EnvironmentSettings Instance { get; } = new EnvironmentSettings();

        /// <summary>
        /// Notifications work where the device has a push provider.
        /// </summary>
        public bool IsNotificationImplemented => Mvx.IoCProvider?.CanResolve<IPushTokenProvider>() == true;
    }
}
