/*
 * Builds the FilterSettings that the search filter settings screen edits from the view model's
 * InitialConfig. Each configured filter is made visible and given its configured value, and the
 * finished object is then assigned to Settings.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.SearchMarkets
{
    public class SearchFilterSettingsGetSettingsCommandBuilder : AsyncGuardedDataContextCommandBuilder<SearchFilterSettingsViewModel>
    {
        protected override bool ShouldNotifyAboutLongOperation => false;

        public SearchFilterSettingsGetSettingsCommandBuilder()
        {
        }

        /// <summary>
        /// The settings the screen edits: each filter of the configuration it opened with shown,
        /// and used as that configuration says.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // A new object is made on each run, so filters absent from InitialConfig keep
            // FilterSettings' own defaults, and an empty InitialConfig yields an untouched default
            // object.
            var settings = new FilterSettings();
            foreach (var filter in DataContext.InitialConfig)
            {
                settings[filter.Key].Visible = true;
                settings.SetSettingValue(filter.Key, filter.Value);
            }

            // Assigned only after the loop, so Settings never holds a half-filled object.
            DataContext.Settings = settings;
            return Task.CompletedTask;
        }

        public IMvxAsyncCommand Rebuild() => BuildCommand();
    }
}
