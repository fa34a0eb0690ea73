using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console head's crash reporting (as the Android head's DroidCrashAnalyticsService): App Center's
    /// crashes with this head's key from the configuration.
    /// </summary>
    public class HostCrashAnalyticsService : CrashAnalyticsService
    {
        public HostCrashAnalyticsService(IConfigService configService, IFileLogsService fileLogsService)
            : base(configService, fileLogsService)
        {
        }

        protected override string AppCenterSecret => ConfigService["Keys:AppCenterKeys:Console"];
    }
}
