/*
 * Sets Firebase Analytics user identity and default event data for the app. Every call fetches the
 * FirebaseAnalytics instance bound to the application context. The brand region code from
 * IBrandInfoProvider becomes a default "brand" parameter, and the app instance id is copied
 * asynchronously into a user property.
 */
using System.Diagnostics.CodeAnalysis;
using Android.App;
using Android.OS;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Droid.Listeners.Firebase;
using Firebase.Analytics;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Extensions.CiExceptionExtensions;

namespace FenvaRex.Mobile.Droid.Services.Analytics
{
    [ManualIoCRegistration]
    public class DroidGoogleAnalyticsWrapper : IGoogleAnalyticsWrapper
    {
        private readonly IBrandInfoProvider _brandInfoProvider;

        public DroidGoogleAnalyticsWrapper(IBrandInfoProvider brandInfoProvider)
        {
            _brandInfoProvider = brandInfoProvider.NotNull(nameof(brandInfoProvider));
        }

        /// <summary>
        /// The instance id is fetched asynchronously, and GmsOnCompleteListener forwards the
        /// completed task, so the "custom_client_id" property is only set afterwards. A null result
        /// is passed on as null.
        /// </summary>
        public void SetCustomClientIdUserProperty()
        {
            GetFirebaseAnalyticsInstance()
                .GetAppInstanceId()
                .AddOnCompleteListener(new GmsOnCompleteListener(task => { GetAppInstanceIdCompleted(task.Result?.ToString()); }));
        }

        public void SetBrandParameter()
        {
            string brandRegionCode = _brandInfoProvider.GetBrandRegionCode();

            // Firebase attaches default event parameters to each event logged after this call, so
            // LogFirebaseEvent calls need not add the brand themselves.
            var eventParameters = new Bundle();
            eventParameters.PutString("brand", brandRegionCode);
            GetFirebaseAnalyticsInstance().SetDefaultEventParameters(eventParameters);
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo", Justification = "Google defined Firebase parameter name.")]
        private static void GetAppInstanceIdCompleted(string appInstanceId)
        {
            GetFirebaseAnalyticsInstance().SetUserProperty("custom_client_id", appInstanceId);
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo", Justification = "Google defined Firebase parameter name.")]
        public void SetCustomerUserId(string customerUserId)
        {
            GetFirebaseAnalyticsInstance().SetUserId(customerUserId);
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo", Justification = "Google defined Firebase parameter name.")]
        public void SetCustomUserIdUserProperty(string customUserId)
        {
            GetFirebaseAnalyticsInstance().SetUserProperty("custom_user_id", customUserId);
        }

        private static FirebaseAnalytics GetFirebaseAnalyticsInstance()
        {
            return FirebaseAnalytics.GetInstance(Application.Context);
        }

        /// <summary>
        /// Static, so code without a wrapper instance can log events on the same Firebase instance.
        /// </summary>
        public static void LogFirebaseEvent(string name, Bundle bundle)
        {
            GetFirebaseAnalyticsInstance().LogEvent(name, bundle);
        }
    }
}
