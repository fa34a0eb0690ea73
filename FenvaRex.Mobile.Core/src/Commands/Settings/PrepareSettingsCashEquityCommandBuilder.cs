/*
 * Builds settings menu sections for cash-equity accounts; here the language section holds a single
 * switch item whose value is the localization service's current locale.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Settings.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Xamarin.Essentials.Interfaces;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    public partial class PrepareSettingsCashEquityCommandBuilder : PrepareSettingsCommandBuilderBase, IPrepareSettingsCashEquityCommandBuilder
    {
        /// <summary>
        /// Marked async but has no await, so it finishes synchronously and hands back an already
        /// completed task.
        /// </summary>
        private async Task<IMenuSectionPO> BuildSectionPreferenceLanguagePOAsync()
        {
            // The header is the caption text followed by a colon, and the item is tied to
            // SettingsViewModel by its name.
            var currentLanguagePO = new MenuSwitchItemPO()
                .With(x => x.ViewModelName = nameof(SettingsViewModel))
                .With(x => x.Header = $"{TextResources.MenuAccountDetails_LN_Caption}:")
                .With(x => x.Value = _resxLocalizationService.Locale);

            // The section title is two non-breaking spaces, so it has no visible text.
            return _menuSectionPOFactory.CreateSingleChild("\u00A0\u00A0", currentLanguagePO);
        }
    }
}
