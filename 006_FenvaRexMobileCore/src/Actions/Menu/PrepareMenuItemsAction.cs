using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.ClientFinancialOverview.Interfaces;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Logout.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.Shared.Abstractions.Providers;
using SOLRIRO.Shared.Abstractions.Services;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
    /// <summary>
    /// Builds the side menu sections on an IMenuViewModel data context. The base class runs the
    /// action only while a data context is attached, and every collaborator it needs comes in
    /// through the constructor.
    /// </summary>
    public class PrepareMenuItemsAction : GuardedDataContextAction<IMenuViewModel>, IPrepareMenuItemsAction
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IExtendedMenuItemsFactory _extendedMenuItemsFactory;
        private readonly ICreateFundsUrlAction _createFundsUrlAction;
        private readonly ILogOutCommandBuilder _logOutCommandBuilder;
        private readonly IUserRepository _userRepository;
        private readonly IRefreshInboxMenuItemAction _refreshInboxMenuItemAction;
        private readonly INIGOService _nigoService;
        private readonly ICreateSmartSignalsItemAction _createSmartSignalsItemAction;
        private readonly IAddChasingReturnsMenuItemAction _addChasingReturnsMenuItemAction;
        private readonly IFundingJavaScriptEventHandlersProvider _fundingJavaScriptEventHandlersProvider;
        private readonly ISecureBrowserService _secureBrowserService;

        /// <summary>
        /// NoInlining keeps this constructor as its own frame, so stack traces and profilers show
        /// it by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareMenuItemsAction(
            IMvxNavigationService navigationService,
            IExtendedMenuItemsFactory extendedMenuItemsFactory,
            ICreateFundsUrlAction createFundsUrlAction,
            IAddChasingReturnsMenuItemAction addChasingReturnsMenuItemAction,
            ILogOutCommandBuilder logOutCommandBuilder,
            IUserRepository userRepository,
            IRefreshInboxMenuItemAction refreshInboxMenuItemAction,
            INIGOService nigoService,
            ICreateSmartSignalsItemAction createSmartSignalsItemAction,
            IFundingJavaScriptEventHandlersProvider fundingJavaScriptEventHandlersProvider,
            ISecureBrowserService secureBrowserService)

        {
            // Each dependency is stored exactly as injected and is never checked for null here. A
            // missing registration only shows up later, when the member that needs it is first
            // used.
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
        }

        /// <summary>
        /// This is an auto-property with no setter and no initializer, so it always returns false.
        /// The base class is therefore never told to report menu preparation as a long operation.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// This override is empty on purpose, so attaching an action source to this action has no
        /// side effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource) { }
    }
}
