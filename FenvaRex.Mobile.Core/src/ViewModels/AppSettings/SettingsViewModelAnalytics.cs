using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    /// <summary>
    /// The analytics the settings screen reports its visits to.
    /// </summary>
    public partial class SettingsViewModel : IInjector<IAnalyticsService>
    {
        private IAnalyticsService _analyticsService;

        void IInjector<IAnalyticsService>.Inject(IAnalyticsService service) => _analyticsService = service;
    }
}
