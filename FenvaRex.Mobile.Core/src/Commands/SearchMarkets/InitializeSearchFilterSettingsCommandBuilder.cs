/*
 * Fills the search filter settings screen with a single sub-category titled from the
 * SearchFilterSettingsTitle resource. The sub-category holds one multi-selectable row for each
 * value of the SearchFilters enum, each labelled by looking up the enum member's name in the
 * localization provider. Rebuild exposes a command so the list can be built again, and each run
 * clears Items before adding.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.SearchMarkets
{
    public class InitializeSearchFilterSettingsCommandBuilder : AsyncGuardedDataContextCommandBuilder<ISearchFilterSettingsViewModel>
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IFilterSettingsBuilder _filterSettingsBuilder;

        public InitializeSearchFilterSettingsCommandBuilder(
            ILocalizationProvider localizationProvider,
            IFilterSettingsBuilder filterSettingsBuilder)
        {
            _localizationProvider = localizationProvider;
            _filterSettingsBuilder = filterSettingsBuilder;
        }

        /// <summary>
        /// The screen's rows: one sub-category of the search filters, a switchable row each.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The Select is deferred, so the row objects are created whenever the sequence is
            // enumerated, not on this line.
            var filters = Enum.GetValues<SearchFilters>().Select(filter => (POBase)new MultiSelectableSettingPO(filter, _localizationProvider[filter.ToString()]));
            // Clearing first keeps reruns from stacking; without it, a second run would leave two
            // identical sub-categories in Items.
            DataContext.Items.Clear();
            DataContext.Items.Add(new FilterSubCategoryPO(_localizationProvider[nameof(AppResources.SearchFilterSettingsTitle)], filters));
            return Task.CompletedTask;
        }

        public IMvxAsyncCommand Rebuild() => BuildCommand();
    }
}
