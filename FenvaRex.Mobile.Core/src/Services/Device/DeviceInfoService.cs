/*
 * Base device information shared by platform-specific subclasses, which supply the device type,
 * idiom and OS version number. Manufacturer, model and versions come from Xamarin.Essentials
 * DeviceInfo, and the device id is read from the user GUID storage. Virtual members give fixed
 * defaults for subclasses to override.
 */
using System;
using System.Security.Cryptography;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums.Platforms;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using Xamarin.Essentials;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Services.Device
{
    public abstract partial class DeviceInfoService : IDeviceInfoService, IDeviceIdService
    {
        private readonly IUserGuidStorage _userGuidStorage;

        public abstract Base.DeviceType Type { get; }

        public abstract string PlatformIdiom { get; }

        public abstract string OSVersionNumber { get; }


        public DeviceInfoService(IUserGuidStorage userGuidStorage)
        {
            _userGuidStorage = userGuidStorage;
        }

        public Platform Platform => Base.Device.GetPlatform();

        /// <summary>
        /// Defaults: background operations unrestricted, push notifications and 12-hour format off,
        /// region and language "_", region name "Europe".
        /// </summary>
        public virtual bool BackgroundOperationsRestricted => false;

        public virtual bool PushNotificationsEnabled => false;

        public virtual bool Is12HourFormatEnabled => false;

        /// <summary>
        /// StandardName stays the standard-time name even while daylight saving is in effect.
        /// </summary>
        public string DeviceTimeZone => TimeZoneInfo.Local.StandardName;

        public virtual string TwoLetterISODeviceRegion => "_";

        public virtual string TwoLetterISODeviceLanguage => "_";

        public virtual string EnglishRegionName => "Europe";


        public string Manufacturer => DeviceInfo.Manufacturer;

        public string Model => DeviceInfo.Model;

        public string VersionString => DeviceInfo.VersionString;

        public Version OSVersion => DeviceInfo.Version;

        /// <summary>
        /// The device is known by the GUID stored for this install.
        /// </summary>
        public Task<string> GetDeviceId() => _userGuidStorage.GetUserGuid();
    }
}
