/*
 * Wraps the shared Localytics session. The constructor turns off the profile opt-ins and fills
 * custom dimensions 0 to 2 with a vendor token, the device name, and the OS name and version.
 * SetCustomerUserId then sets the customer ID on that same shared session.
 */
using System.Collections.Generic;
using LocalyticsXamarin.Common;
using LocalyticsXamarin.Shared;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using UIKit;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services.Analytics
{
    public class iOSLocalyticsWrapper : ILocalyticsWrapper
    {
        private readonly LocalyticsSDK _localytics;
        private readonly IConfigService _configService;

        public iOSLocalyticsWrapper(IConfigService configService)
        {
            _configService = configService;

            // Every instance uses the same shared session, so settings made here also affect other
            // users of LocalyticsSDK.SharedLocalyticsSession.
            _localytics = LocalyticsSDK.SharedLocalyticsSession;
            _localytics.ProfilesAnalyticsOptIn = false;
            _localytics.ProfilesMessagingOptIn = false;

            string token = null;

            // bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace,
            // and throws FormatException for any other text. When the flag is false, dimension 0
            // receives null.
            if (bool.Parse(_configService.Settings["Localytics.ThirdPartyFIAIDEnabled"]) && string.IsNullOrEmpty(token))
            {
                token = X509Helper.DefaultVendorId();
            }

            _localytics.AddCustomDimensionValue(0, token);
            _localytics.AddCustomDimensionValue(1, UIDevice.CurrentDevice.Name);
            // The OS name and version are joined with a single space.
            _localytics.AddCustomDimensionValue(2, UIDevice.CurrentDevice.SystemName + " " + UIDevice.CurrentDevice.SystemVersion);
        }

        public void SetCustomerUserId(string customerId)
        {
            _localytics.CustomerId = customerId;
        }

        public void OpenSession()
        {
        }

        public void CloseSession()
        {
        }

        public void TagEvent(string eventName, IDictionary<string, string> attributes = null, long? customerValueIncrease = null)
        {
        }

        public void SetLocationMonitoringEnabled(bool enabled)
        {
        }

        public void Upload()
        {
        }
    }
}
