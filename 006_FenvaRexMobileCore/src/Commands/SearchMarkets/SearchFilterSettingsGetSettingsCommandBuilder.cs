using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.SearchMarkets
{
    /// <summary>
    /// Bound to the concrete SearchFilterSettingsViewModel rather than an interface, and takes no
    /// dependencies.
    /// </summary>
    public class SearchFilterSettingsGetSettingsCommandBuilder : AsyncGuardedDataContextCommandBuilder<SearchFilterSettingsViewModel>
    {
        /// <summary>
        /// Runs without the long-operation notice shown by the base class.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        public SearchFilterSettingsGetSettingsCommandBuilder()
        {
        }
    }
}
