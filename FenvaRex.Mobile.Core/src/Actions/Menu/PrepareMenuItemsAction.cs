/*
 * Builds the side menu of the menu view model as a list of sections, each wrapping its menu items,
 * and replaces the view model's items with them in one pass. The items come from several
 * collaborators: navigation items for fixed screens, an add-funds item that builds its URL on tap,
 * a promo banner from the banner provider, research items from the extended items factory, and
 * single items from two guarded actions. The finished sections are handed to the inbox refresh
 * action last, so it works on sections already shown.
 */
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Logout.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Menu;
using FenvaRex.Mobile.Core.Enums.Menu;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.ObsaToOneBanner;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Core.ViewModels.PromoScreen;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.Shared.Abstractions.Providers;
using SOLRIRO.Shared.Abstractions.Services;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
    public class PrepareMenuItemsAction : GuardedDataContextAction<IMenuViewModel>, IPrepareMenuItemsAction
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IExtendedMenuItemsFactory _extendedMenuItemsFactory;
        private readonly ICreateAddFundsUrlAction _createFundsUrlAction;
        private readonly ILogOutCommandBuilder _logOutCommandBuilder;
        private readonly IUserRepository _userRepository;
        private readonly IRefreshInboxMenuItemAction _refreshInboxMenuItemAction;
        private readonly INIGOService _nigoService;
        private readonly ICreateSmartSignalsItemAction _createSmartSignalsItemAction;
        private readonly IAddChasingReturnsMenuItemAction _addChasingReturnsMenuItemAction;
        /// <summary>
        /// Optional constructor argument, null when not supplied.
        /// </summary>
        private readonly IFundingJavaScriptEventHandlersProvider _fundingJavaScriptEventHandlersProvider;
        /// <summary>
        /// Optional constructor argument, null when not supplied; the add-funds command hands its
        /// URL to this service.
        /// </summary>
        private readonly ISecureBrowserService _secureBrowserService;
        private readonly IObsaToOneBannerProvider _obsaToOneBannerProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareMenuItemsAction(
            IMvxNavigationService navigationService,
            IExtendedMenuItemsFactory extendedMenuItemsFactory,
            ICreateAddFundsUrlAction createFundsUrlAction,
            IAddChasingReturnsMenuItemAction addChasingReturnsMenuItemAction,
            ILogOutCommandBuilder logOutCommandBuilder,
            IUserRepository userRepository,
            IRefreshInboxMenuItemAction refreshInboxMenuItemAction,
            INIGOService nigoService,
            ICreateSmartSignalsItemAction createSmartSignalsItemAction,
            IObsaToOneBannerProvider obsaToOneBannerProvider,
            IFundingJavaScriptEventHandlersProvider fundingJavaScriptEventHandlersProvider = null,
            ISecureBrowserService secureBrowserService = null)

        {
            _navigationService = navigationService;
            _extendedMenuItemsFactory = extendedMenuItemsFactory;
            _createFundsUrlAction = createFundsUrlAction;
            _addChasingReturnsMenuItemAction = addChasingReturnsMenuItemAction;
            _logOutCommandBuilder = logOutCommandBuilder;
            _userRepository = userRepository;
            _refreshInboxMenuItemAction = refreshInboxMenuItemAction;
            _nigoService = nigoService;
            _createSmartSignalsItemAction = createSmartSignalsItemAction;
            _fundingJavaScriptEventHandlersProvider = fundingJavaScriptEventHandlersProvider;
            _secureBrowserService = secureBrowserService;
            _obsaToOneBannerProvider = obsaToOneBannerProvider;
        }

        /// <summary>
        /// It has no initializer and the constructor does not assign it, so it returns false.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Replaces the base handling of an attached action source with an empty body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource) { }

        /// <summary>
        /// Fills the menu: its header (inbox, help, settings), the promo banner, add funds, the research and trade ideas
        /// the account has, the ledger report and the log-out footer; a section without items is left
        /// out. The inbox entry then shows the unread campaigns.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // The header items get no text key, so their Text stays unset; each one navigates to
            // its own screen.
            var header = new MenuHeaderPO(NavigationItem<InboxCampaignsViewModel>(null), NavigationItem<SupportViewModel>(null), NavigationItem<SettingsViewModel>(null));
            // The funds URL is created on each tap, not while the menu is built; the command
            // awaits the creation and then passes the URL to the secure browser service.
            var addFunds = new MenuItemPO { ActionCommand = new MvxAsyncCommand(async () => _secureBrowserService.OpenUrl(await _createFundsUrlAction.Create())) };
            // The text is looked up in the item's own localization provider.
            addFunds.Text = addFunds.LocalizationProvider["AddFunds"];

            var sections = new List<IMenuSectionPO>();
            sections.AddSectionIfHasItems(Section(MenuSectionType.Header, false, header));
            // The promo banner (while the server has one and the user has not closed it): its tap opens the promo screen.
            IMenuSectionPO bannerSection = null;
            // The close callback removes the banner section from the view model's shown items
            // directly, so closing it needs no rebuild of the menu.
            var banner = await _obsaToOneBannerProvider.GetBannerPO(
                () => _navigationService.Navigate<PromoScreenViewModel, IPromoScreenPO>(_obsaToOneBannerProvider.GetPromoScreenPO()),
                () => DataContext.Items.Remove(bannerSection));
            // A null banner is filtered out by Section, which leaves a section with zero items.
            bannerSection = Section(MenuSectionType.ObsaToOneBanner, false, banner);
            sections.AddSectionIfHasItems(bannerSection);
            sections.AddSectionIfHasItems(Section(MenuSectionType.FundingOptions, true, addFunds));
            // Awaited before the two guarded actions below, so the three calls run one after
            // another.
            var research = await _extendedMenuItemsFactory.GetMultipleItems(MenuMultipleItemsType.Research);
            // The two single items come first, then the research items; a null result from either
            // guarded action is dropped by Section.
            sections.AddSectionIfHasItems(Section(MenuSectionType.ResearchAndTradeIdeas, true,
                new IMenuItemPOBase[]
                {
                    await _createSmartSignalsItemAction.ExecuteGuarded(cancellationToken),
                    await _addChasingReturnsMenuItemAction.ExecuteGuarded(cancellationToken)
                }.Concat(research).ToArray()));
            // This is the only navigation item given a text key.
            sections.AddSectionIfHasItems(Section(MenuSectionType.TradingHistory, true, NavigationItem<LedgerReportViewModel>("LedgerReportTitle")));
            // The footer holds the log-out command made by the builder.
            sections.AddSectionIfHasItems(Section(MenuSectionType.Footer, false, new MenuFooterPO(_logOutCommandBuilder.BuildCommand())));

            // Clearing and re-adding keeps the same collection instance, which the banner's close
            // callback removes from.
            DataContext.Items.Clear();
            foreach (var section in sections)
                DataContext.Items.Add(section);

            // Receives the sections as an array and runs after they are already in the view
            // model's items.
            await _refreshInboxMenuItemAction.ExecuteGuarded(sections.ToArray(), cancellationToken);
        }

        /// <summary>
        /// Builds an item whose command navigates to TViewModel; a null key leaves the item's text
        /// unset.
        /// </summary>
        private MenuItemPO NavigationItem<TViewModel>(string textKey) where TViewModel : IMvxViewModel
        {
            var item = new MenuItemPO { ActionCommand = new MvxAsyncCommand(() => _navigationService.Navigate<TViewModel>()) };
            if (textKey != null)
                item.Text = item.LocalizationProvider[textKey];
            return item;
        }

        /// <summary>
        /// Null items are dropped here, so a section may end up with zero items; shouldShowHeader
        /// is passed through unchanged.
        /// </summary>
        private static IMenuSectionPO Section(MenuSectionType sectionType, bool shouldShowHeader, params IMenuItemPOBase[] items) =>
            new MenuSectionPO(new CiObservableCollection<IMenuItemPOBase>(items.Where(item => item != null)), sectionType, shouldShowHeader);
    }
}
