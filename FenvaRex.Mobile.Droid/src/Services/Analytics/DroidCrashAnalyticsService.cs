/*
 * Supplies the Android Sentry key to the shared crash analytics base class, read from the
 * configuration service under Keys:SentryKeys:Android.
 */
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Droid.Services.Analytics
{
    [ManualIoCRegistration]
    public class DroidCrashAnalyticsService : CrashAnalyticsService
    {
        public DroidCrashAnalyticsService(IConfigService configService)
            : base(configService)
        {
        }

        protected override string SentryKey => ConfigService["Keys:SentryKeys:Android"];
    }
}
