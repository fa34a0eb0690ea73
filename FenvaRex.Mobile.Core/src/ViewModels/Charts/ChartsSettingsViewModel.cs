/*
 * Builds a chart settings screen of two menu sections: indicator switches and one volatility
 * switch. On initialize it reads the two preferences (or their defaults), then makes a switch item
 * for each setting whose command updates the item and saves the new value through the repository.
 * The three indicator switches share one list, so each toggle saves the whole current set as JSON.
 * The sections are put in place only after both reads finish.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.ViewModels.Charts
{
    /// <summary>
    /// The chart settings (indicators, volatility), opened from the settings' chart section: each row
    /// shows its client preference and saves it on the server as it is switched.
    /// </summary>
    [Title("ChartsSettings")]
    public class ChartsSettingsViewModel : ViewModelBase
    {
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        public ChartsSettingsViewModel(IClientPreferencesRepository clientPreferencesRepository) =>
            _clientPreferencesRepository = clientPreferencesRepository;

        public ICiObservableCollection<IMenuSectionPO> ChartSettingsSections { get; } = new CiObservableCollection<IMenuSectionPO>();

        /// <summary>
        /// Asks the view to redraw the section of that index.
        /// </summary>
        public ICiInteraction<int> RefreshSectionInteraction { get; } = new CiInteraction<int>();

        protected override async Task InitializeViewModel()
        {
            // This list is shared by all three indicator closures below and changed in place by
            // each toggle.
            var indicators = (await _clientPreferencesRepository.GetPreferenceValueOrDefaultCachedAsync(PreferenceKeys.ChartIndicators, ToggleIndicatorsPreference.DefaultValue)).ToList();
            var indicatorItems = new CiObservableCollection<IMenuItemPOBase>();
            foreach (var (indicator, text) in new[] { (PrimaryIndicatorType.VOL, AppResourceNames.TEXT_VOLUME), (PrimaryIndicatorType.MA, AppResourceNames.TEXT_MOVING_AVERAGE), (PrimaryIndicatorType.BB, AppResourceNames.TEXT_BOLLINGER_BANDS) })
                indicatorItems.Add(Switch(text, indicators.Contains(indicator), isOn =>
                {
                    // Removing before a possible re-add keeps a single entry per indicator. For
                    // example, [VOL, MA] with MA switched off gives [VOL], and switching it on
                    // again gives [VOL, MA].
                    indicators.Remove(indicator);
                    if (isOn)
                        indicators.Add(indicator);
                    // The full list is saved, so the stored value carries the state of every
                    // indicator switch and not just this one.
                    return _clientPreferencesRepository.Save(PreferenceKeys.ChartIndicators, JsonConvert.SerializeObject(indicators));
                }));

            // Volatility counts as fixed when the preference has never been stored.
            var fixedVolatility = await _clientPreferencesRepository.GetPreferenceValueOrDefaultCachedAsync(PreferenceKeys.FixedVolatility, true);
            var volatilityItems = new CiObservableCollection<IMenuItemPOBase>
            {
                Switch(AppResourceNames.TEXT_FIXED, fixedVolatility, isOn => _clientPreferencesRepository.Save(PreferenceKeys.FixedVolatility, isOn))
            };

            // Both sections are swapped in together, so the view never shows one section without
            // the other.
            ChartSettingsSections.ReplaceWith(new IMenuSectionPO[]
            {
                new MenuSectionPO(indicatorItems, ChartsMenuResourceNames.TEXT_CHART_OVERLAYS_SUMMARY),
                new MenuSectionPO(volatilityItems, AppResourceNames.TEXT_VOLATILITY)
            });
        }

        private static IMenuSwitchItemPO Switch(string text, bool isOn, Func<bool, Task> save)
        {
            var item = new MenuSwitchItemPO { IsOn = isOn };
            // The text passed in is a resource key, looked up through the item's own localization
            // provider.
            item.Text = item.LocalizationProvider[text];
            item.SwitchOnChangedCommand = new MvxAsyncCommand<bool>(value =>
            {
                // The item takes the new state before the save starts, so the row reflects the
                // switch while the save runs.
                item.IsOn = value;
                return save(value);
            });
            return item;
        }
    }
}
