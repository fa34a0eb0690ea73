/*
 * This view model backs the Research tab of market-analysis menu sections. The constructor
 * attaches it to the prepare action's execution context, and initialisation runs that action
 * guarded. The action fills the section collection this screen exposes.
 */
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels
{
    [TabBarTitle("MarketAnalysis", "Research")]
    public class MarketAnalysisViewModel : ViewModelBase, IMarketAnalysisViewModel
    {
        private readonly IPrepareMarketAnalysisAction _prepareMarketAnalysisAction;
        /// <summary>
        /// The collection is created once and never replaced, so anything bound to SectionItems
        /// sees the action's additions in the same instance.
        /// </summary>
        private readonly ICiObservableCollection<IMenuSectionPO> _sectionItems;

        public MarketAnalysisViewModel(IPrepareMarketAnalysisAction prepareMarketAnalysisAction)
        {
            this._prepareMarketAnalysisAction = prepareMarketAnalysisAction;
            this._sectionItems = new CiObservableCollection<IMenuSectionPO>();
            // The action fills this screen's sections, so the screen is its data context.
            prepareMarketAnalysisAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
        }

        /// <summary>
        /// Initialisation completes when the guarded action's task does; the sections are filled by
        /// then.
        /// </summary>
        protected override Task InitializeViewModel() => _prepareMarketAnalysisAction.ExecuteGuarded();

        public ICiObservableCollection<IMenuSectionPO> SectionItems => this._sectionItems;
    }
}
