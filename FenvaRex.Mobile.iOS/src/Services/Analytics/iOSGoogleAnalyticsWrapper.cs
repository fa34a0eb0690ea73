/*
 * Sets Firebase Analytics user properties for client, brand and user identifiers. Most setters go
 * through SetUserProperty, which returns at once and writes the property later on a thread-pool
 * task. SetCustomerUserId instead writes directly and synchronously.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using Firebase.Analytics;
using Foundation;
using UIKit;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.iOS.Services.Analytics
{
    public class iOSGoogleAnalyticsWrapper : IGoogleAnalyticsWrapper
    {
        private readonly IBrandInfoProvider _brandInfoProvider;

        public iOSGoogleAnalyticsWrapper(IBrandInfoProvider brandInfoProvider)
        {
            _brandInfoProvider = brandInfoProvider;
        }

        public void SetCustomClientIdUserProperty()
        {
            // The generator is resolved from DependencyResolver at call time, not in the
            // constructor, so it only has to be registered before this method runs.
            var customClientId = DependencyResolver.Resolve<ICustomClientIdGenerator>().CustomClientId;
            SetUserProperty("custom_client_id", customClientId);
        }

        public void SetBrandParameter()
        {
            SetUserProperty("brand_test", _brandInfoProvider.Name);
        }

        public void SetCustomerUserId(string customerUserId)
        {
            // Unlike the other setters, this one writes immediately, with no delay and no
            // exception logging.
            Analytics.SetUserProperty("customer_user_id", customerUserId);
        }

        public void SetCustomUserIdUserProperty(string customUserId)
        {
            SetUserProperty("custom_user_id", customUserId);
        }

        /// <summary>
        /// Callers return before the property is written. Each write waits one second on its own
        /// task, so two quick calls for the same name are not guaranteed to be applied in call
        /// order.
        /// </summary>
        private static void SetUserProperty(string name, string value)
        {
            Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(TimeSpan.FromSeconds(1));

                    Analytics.SetUserProperty(name, value);
                }
                catch (Exception e)
                {
                    // Failures are only logged to the crash logging service; nothing is reported
                    // back to the caller.
                    AppInfo.CrashLoggingService.Exception(e);
                }
            });
        }
    }
}
