using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    public class NavigateToChartsSettingsAction : INavigateToChartsSettingsAction
    {
        private readonly IMvxNavigationService _navigationService;

        public NavigateToChartsSettingsAction(IMvxNavigationService navigationService) => _navigationService = navigationService;

        public Task ExecuteAsync() => NavigateToChartSettings();

        /// <summary>
        /// The settings screen shows at one size on this head, so the size asked for changes nothing.
        /// </summary>
        public Task ExecuteGuarded(ChartSettingsViewModelParameter parameter) => NavigateToChartSettings();

        public Task NavigateToChartSettings() => _navigationService.Navigate<ChartsSettingsViewModel>();
    }
}
