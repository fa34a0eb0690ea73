using FenvaRex.Domain.Enums.ApplicationEvents;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.BusinessObjects.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Events.ApplicationEvents.Base;
using FenvaRex.Mobile.Core.Events.ApplicationEvents.EventArgs;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Navigation.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.Presenters.Contexts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplicationEvents.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Watchlist.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Shared.Navigation.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using SOLRIRO.Shared.Abstractions.PlatformHandlers.Interfaces;
using SOLRIRO.Spotlight;
using SOLRIRO.Spotlight.Extensions;
using SOLRIRO.Watchlists.Contracts.Responses;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Registers this screen as a tab with these two title values.
    /// </summary>
    [TabBarTitle("MarketAnalysis", "Research")]
    public class MarketAnalysisViewModel : ViewModelBase, IMarketAnalysisViewModel
    {
        private readonly IPrepareMarketAnalysisAction _prepareMarketAnalysisAction;
        /// <summary>
        /// Created once in the constructor and exposed read-only, so views bind to a single
        /// instance for this view model's lifetime.
        /// </summary>
        private readonly ICiObservableCollection<IMenuSectionPO> _sectionItems;

        public MarketAnalysisViewModel(IPrepareMarketAnalysisAction prepareMarketAnalysisAction)
        {
            this._prepareMarketAnalysisAction = prepareMarketAnalysisAction;
            this._sectionItems = new CiObservableCollection<IMenuSectionPO>();
        }

        /// <summary>
        /// The property is get-only; callers change the sections by editing the collection, never
        /// by replacing it.
        /// </summary>
        public ICiObservableCollection<IMenuSectionPO> SectionItems => this._sectionItems;
    }
}
