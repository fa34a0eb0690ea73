using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Dev
{
    // This interface expresses which "global properties" are developer related.
    // It usefull on a context level to be able to distinguish what is dev related from what is not
    public interface IDevRelatedDependencies
    {
        /// <summary>
        /// The debug analytics, methods info, UI test backdoor and console window services are
        /// grouped here as dev related.
        /// </summary>
        IDebugAnalyticsService DebugAnalyticsService { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        IMethodsInfoService MethodsInfoService { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        IUiTestBackdoorService UiTestBackdoorService { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        IConsoleWindowService ConsoleWindowService { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
