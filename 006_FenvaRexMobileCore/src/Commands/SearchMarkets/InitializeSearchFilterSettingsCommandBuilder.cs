using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Resources;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.SearchMarkets
{
    /// <summary>
    /// Command builder for an ISearchFilterSettingsViewModel; it holds a localization provider and
    /// a filter settings builder, both supplied by the container.
    /// </summary>
    public class InitializeSearchFilterSettingsCommandBuilder : AsyncGuardedDataContextCommandBuilder<ISearchFilterSettingsViewModel>
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IFilterSettingsBuilder _filterSettingsBuilder;

        /// <summary>
        /// Both dependencies are stored as given, with no checks in the constructor.
        /// </summary>
        public InitializeSearchFilterSettingsCommandBuilder(
            ILocalizationProvider localizationProvider,
            IFilterSettingsBuilder filterSettingsBuilder)
        {
            _localizationProvider = localizationProvider;
            _filterSettingsBuilder = filterSettingsBuilder;
        }
    }
}
