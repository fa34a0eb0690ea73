/*
 * Builds read-only app and device facts once, in the constructor: an app key looked up in
 * configuration under a key each subclass supplies, the assembly version, and a comment line that
 * joins device model, platform and OS version. Nothing is read again later, so device or config
 * changes after construction are not reflected in these properties.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Config
{
    public abstract class ApplicationInfoProvider : IApplicationInfoProvider
    {
        private const string Separator = @", ";
        private const string OperatingSystemVersionHeader = @"Operating System Version:";
        private const string DeviceModelHeader = @"Device Model:";
        private const string OperatingSystemHeader = @"Operating System:";
        private const string ApiVersionHeader = @"API Version:";

        private readonly IConfigService _configService;
        private readonly IDeviceInfoService _deviceInfoService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ApplicationInfoProvider(
            IConfigService configService,
            IDeviceInfoService deviceInfoService)
        {
            _configService = configService;
            _deviceInfoService = deviceInfoService;

            // ConfigKeyForGettingAppKey is dispatched virtually from a base constructor, so the
            // subclass override runs before the subclass constructor body and must not rely on
            // fields set there.
            AppKey = configService[ConfigKeyForGettingAppKey];
            // GetType() gives the concrete subclass, so this is the version of the subclass's
            // assembly; a missing version yields an empty string.
            VersionString = GetType().Assembly.GetName().Version?.ToString() ?? string.Empty;
            DeviceModel = deviceInfoService.Model;
            OperatingSystem = deviceInfoService.Platform.ToString();
            OperatingSystemVersion = deviceInfoService.OSVersionNumber;
            // Example: model M, platform P and version V give "Device Model: M, Operating System:
            // P, Operating System Version: V".
            AppComments = string.Join(Separator,
                $"{DeviceModelHeader} {DeviceModel}",
                $"{OperatingSystemHeader} {OperatingSystem}",
                $"{OperatingSystemVersionHeader} {OperatingSystemVersion}");
        }

        public string AppKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public string AppComments { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public string VersionString { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private string DeviceModel { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private string OperatingSystem { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private string OperatingSystemVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        protected abstract string ConfigKeyForGettingAppKey { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
