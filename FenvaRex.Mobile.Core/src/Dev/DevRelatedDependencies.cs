/*
 * Bundles four development and diagnostics services behind IDevRelatedDependencies. Any service
 * the caller does not pass falls back to a default instance, so every property is non-null after
 * construction. The debug analytics service is resolved first because the default methods-info
 * service is built on top of it.
 */
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Dev
{
    public class DevRelatedDependencies : IDevRelatedDependencies
    {
        private readonly IDebugAnalyticsService _debugAnalyticsService;
        private readonly IMethodsInfoService _methodsInfoService;
        private readonly IUiTestBackdoorService _uiTestBackdoorService;
        private readonly IConsoleWindowService _consoleWindowService;

        public DevRelatedDependencies(
            IDebugAnalyticsService debugAnalyticsService = null,
            IMethodsInfoService methodsInfoService = null,
            IUiTestBackdoorService uiTestBackdoorService = null,
            IConsoleWindowService consoleWindowService = null)
        {
            _debugAnalyticsService = debugAnalyticsService ?? new DebugAnalyticsService();
            // Must come after the line above, so that a caller-supplied debug analytics service is
            // also the one the default MethodsInfoService receives.
            _methodsInfoService = methodsInfoService ?? new MethodsInfoService(_debugAnalyticsService);
            _uiTestBackdoorService = uiTestBackdoorService ?? new UiTestBackdoorService();
            _consoleWindowService = consoleWindowService ?? new ConsoleWindowService();
        }

        public IDebugAnalyticsService DebugAnalyticsService => _debugAnalyticsService;
        public IMethodsInfoService MethodsInfoService => _methodsInfoService;
        public IUiTestBackdoorService UiTestBackdoorService => _uiTestBackdoorService;
        public IConsoleWindowService ConsoleWindowService => _consoleWindowService;
    }
}
