/*
 * Reports the device region as the country code of the mobile network, read from TelephonyManager
 * through the current activity. Any failure is logged and yields an empty string.
 */
using Android.Content;
using Android.Telephony;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using SOLRIRO.FenvaRex.Common;
using Microsoft.Maui.ApplicationModel;
using System;
namespace FenvaRex.Mobile.Droid.Services.Device
{
    [SingleInstanceIoCRegistration(false)]
    public class DroidDeviceRegionService : IDeviceRegionService
    {
        private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger("FenvaRex.Mobile.Droid.Services.Device.DroidDeviceRegionService");

        public string Region
        {
            get
            {
                var service = Platform.CurrentActivity;
                try
                {
                    var telephonyService = (TelephonyManager)service.GetSystemService(Context.TelephonyService);
                    // This can be empty when the device has no SIM or cellular network. It can
                    // also differ from the locale-based region in DroidDeviceInfoService.
                    return telephonyService.NetworkCountryIso;
                }
                catch (Exception e)
                {
                    // A null current activity or telephony service also ends up here, as a
                    // NullReferenceException.
                    AnotarLogger.ErrorException("Method: 'String get_Region()'. Line: ~26. Error occured while using TelephonyManager", e);
                    return "";
                }
            }
        }
    }
}
