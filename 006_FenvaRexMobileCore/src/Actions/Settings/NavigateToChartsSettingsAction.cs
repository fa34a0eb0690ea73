using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    public class NavigateToChartsSettingsAction : INavigateToChartsSettingsAction
    {
        private readonly IMvxNavigationService _navigationService;

        public NavigateToChartsSettingsAction(IMvxNavigationService navigationService) => _navigationService = navigationService;

        public Task ExecuteAsync() => NavigateToChartSettings();

        public Task NavigateToChartSettings() => _navigationService.Navigate<ChartsSettingsViewModel>();
    }
}
