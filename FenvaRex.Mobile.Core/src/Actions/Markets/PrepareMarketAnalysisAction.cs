/*
 * Fills an analysis view model's section list with a single research section. Execute asks the
 * extended menu items factory for the research items, wraps them in a ResearchAndTradeIdeas
 * section and offers it to a list through AddSectionIfHasItems, then clears and refills the view
 * model's sections from that list.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Models.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails.Extended;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Enums.Menu;
using FenvaRex.Mobile.Core.Common.Menu;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    /// <summary>
    /// Builds the analysis menu on the view model from the extended menu item factory and user
    /// data.
    /// </summary>
    public class PrepareMarketAnalysisAction : GuardedDataContextAction<IMarketAnalysisViewModel>, IPrepareMarketAnalysisAction
    {
        private readonly IExtendedMenuItemsFactory _extendedMenuItemsFactory;
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareMarketAnalysisAction(IExtendedMenuItemsFactory extendedMenuItemsFactory,
                                           IUserRepository userRepository)
        {
            _extendedMenuItemsFactory = extendedMenuItemsFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Fills the screen with the research section: the research links the account's interesting items hold (none,
        /// no section).
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // The cancellation token is not passed to the factory.
            var research = await _extendedMenuItemsFactory.GetMultipleItems(MenuMultipleItemsType.Research);
            var sections = new List<IMenuSectionPO>();
            // The items are wrapped in a new CiObservableCollection for the section.
            sections.AddSectionIfHasItems(new MenuSectionPO(new CiObservableCollection<IMenuItemPOBase>(research), MenuSectionType.ResearchAndTradeIdeas, true));
            // Clearing comes after the factory call, so old sections stay visible while items
            // load, and stay untouched if that call throws.
            DataContext.SectionItems.Clear();
            // Sections go into the existing collection rather than a new one, so views bound to
            // SectionItems keep their binding.
            foreach (var section in sections)
                DataContext.SectionItems.Add(section);
        }
    }
}
