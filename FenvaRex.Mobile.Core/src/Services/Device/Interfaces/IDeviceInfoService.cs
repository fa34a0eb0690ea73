/*
 * Read-only facts about the running device: platform and form factor, region and language, time
 * zone, hardware maker and model, OS version, clock format, and whether push notifications are on
 * and background work is restricted. Every member is a getter, so no caller can change these
 * values through this contract. It adds these members to what IDeviceIdService declares.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums.Platforms;
using FenvaRex.Mobile.Core.Services.Base;

namespace FenvaRex.Mobile.Core.Services.Device.Interfaces
{
    public interface IDeviceInfoService : IDeviceIdService
    {
        Platform Platform { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        DeviceType Type { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool BackgroundOperationsRestricted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string TwoLetterISODeviceRegion { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string TwoLetterISODeviceLanguage { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string EnglishRegionName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool PushNotificationsEnabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string DeviceTimeZone { [MethodImpl(MethodImplOptions.NoInlining)] get; }


        string Manufacturer { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string Model { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The id this app keeps for the device (the stored user GUID).
        /// </summary>
        string DeviceUniqueId { get; }

        /// <summary>
        /// DeviceId is a separate member from DeviceUniqueId, so code should not assume the two
        /// hold the same string.
        /// </summary>
        string DeviceId { get; }

        /// <summary>
        /// The platform's name, as the push registration sends it.
        /// </summary>
        string DevicePlatform { get; }

        string VersionString { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool Is12HourFormatEnabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// A System.Version compares component by component, so new Version(9, 0) is less than new
        /// Version(14, 0); ordinal comparison of the string "9" with "14" puts "9" after "14".
        /// </summary>
        Version OSVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        string OSVersionNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
