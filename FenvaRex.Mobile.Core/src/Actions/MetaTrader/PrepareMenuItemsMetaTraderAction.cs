/*
 * Lets code ask for the menu-items action through IPrepareMenuItemsMetaTraderAction, while all the
 * work of building items stays in PrepareMenuItemsAction. The constructor does nothing but pass
 * every dependency it receives to the base constructor, unchanged and in the same order, so this
 * type holds no state or logic of its own.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Actions.Menu;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Logout.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Providers;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader
{
    /// <summary>
    /// Adds no members of its own, so the menu items come entirely from PrepareMenuItemsAction.
    /// </summary>
    public class PrepareMenuItemsMetaTraderAction
        : PrepareMenuItemsAction,
          IPrepareMenuItemsMetaTraderAction
    {
        /// <summary>
        /// Each argument goes to the base in the same position, so any base parameter that is added
        /// or reordered needs the same change here. The funding JavaScript handlers provider and
        /// the secure browser service are optional; a caller can leave them out, and the base then
        /// gets null.
        /// </summary>
        public PrepareMenuItemsMetaTraderAction(
            IMvxNavigationService navigationService,
            IExtendedMenuItemsFactory extendedMenuItemsFactory,
            ICreateAddFundsUrlAction createFundsUrlAction,
            IAddChasingReturnsMenuItemAction addChasingReturnsMenuItemAction,
            ILogOutCommandBuilder logOutCommandBuilder,
            IUserRepository userRepository,
            IRefreshInboxMenuItemAction refreshInboxMenuItemAction,
            INIGOService nigoService,
            ICreateSmartSignalsItemAction createSmartSignalsItemAction,
            FenvaRex.Mobile.Core.Services.ObsaToOneBanner.IObsaToOneBannerProvider obsaToOneBannerProvider,
            IFundingJavaScriptEventHandlersProvider fundingJavaScriptEventHandlersProvider = null,
            ISecureBrowserService secureBrowserService = null)
            : base(navigationService, extendedMenuItemsFactory, createFundsUrlAction, addChasingReturnsMenuItemAction, logOutCommandBuilder, userRepository,
                refreshInboxMenuItemAction, nigoService, createSmartSignalsItemAction, obsaToOneBannerProvider, fundingJavaScriptEventHandlersProvider, secureBrowserService)
        {
        }
    }
}
