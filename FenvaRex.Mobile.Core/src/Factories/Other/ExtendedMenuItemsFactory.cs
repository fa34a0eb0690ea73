/*
 * Builds side menu entries by looking up a creator for the requested menu type in one of two
 * tables filled in the constructor. The single-entry table starts empty, and the group table holds
 * only the research entry. That creator runs the Trading Central research action, then the
 * Autochartist one, and joins their results. Callers ask by group type and receive a list, which
 * is empty when no creator is registered for that type.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Enums.Menu;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MapsterMapper;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core.Factories.Other
{
    /// <summary>
    /// Builds side menu entries, each menu type mapping to a creator in one of two tables.
    /// </summary>
    public class ExtendedMenuItemsFactory : IExtendedMenuItemsFactory
    {
        /// <summary>
        /// Single entries are created synchronously, one per type.
        /// </summary>
        private readonly IReadOnlyDictionary<MenuSingleItemType, Func<IMenuItemPO>> _singleItemActions;
        /// <summary>
        /// Group entries are created asynchronously because they may need data or research actions
        /// first.
        /// </summary>
        private readonly IReadOnlyDictionary<MenuMultipleItemsType, Func<Task<IReadOnlyList<IMenuItemPO>>>> _multipleItemsActions;
        private readonly IMvxNavigationService _navigationService;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IAddAutochartistResearchAction _addAutochartistResearchAction;
        private readonly IAddTradingCentralResearchAction _tradingCentralResearchAction;
        private readonly IWebLinkRepository _webLinkRepository;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ICredentialsHolder _credentialsHolder;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;
        private readonly IConfigService _configService;
        private readonly ISecureBrowserService _secureBrowserService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedMenuItemsFactory(
            IThemeRepository themeRepository,
            IMvxNavigationService navigationService,
            IInterestingItemsRepository interestingItemsRepository,
            IAddAutochartistResearchAction addAutochartistResearchAction,
            IAddTradingCentralResearchAction tradingCentralResearchAction,
            IWebLinkRepository webLinkRepository,
            ILocalizationProvider localizationProvider,
            ICredentialsHolder credentialsHolder,
            IUserRepository userRepository,
            IMapper mapper,
            IConfigService configService,
            ISecureBrowserService secureBrowserService)
        {
            _navigationService = navigationService;
            _interestingItemsRepository = interestingItemsRepository;
            _addAutochartistResearchAction = addAutochartistResearchAction;
            _tradingCentralResearchAction = tradingCentralResearchAction;
            _webLinkRepository = webLinkRepository;
            _localizationProvider = localizationProvider;
            _credentialsHolder = credentialsHolder;
            _mapper = mapper;
            _userRepository = userRepository;
            _configService = configService;
            _secureBrowserService = secureBrowserService;
            // The single-entry table is created empty, so as built here no single menu type has a
            // creator.
            _singleItemActions = new Dictionary<MenuSingleItemType, Func<IMenuItemPO>>();
            // The research creator is stored as a method, so each lookup runs both research
            // actions again instead of reusing earlier results. The table itself is fixed once the
            // constructor finishes.
            _multipleItemsActions = new Dictionary<MenuMultipleItemsType, Func<Task<IReadOnlyList<IMenuItemPO>>>>
            {
                [MenuMultipleItemsType.Research] = CreateResearchItems
            };
        }

        /// <summary>
        /// The Trading Central links, then the Autochartist ones.
        /// </summary>
        private async Task<IReadOnlyList<IMenuItemPO>> CreateResearchItems()
        {
            // The Trading Central items are copied into a new list first. The Autochartist items
            // are then appended after them, and this append does not change the first action's own
            // result.
            var items = new List<IMenuItemPO>(await _tradingCentralResearchAction.ExecuteGuarded());
            // The second action starts only after the first has completed, because each is awaited
            // in turn.
            items.AddRange(await _addAutochartistResearchAction.ExecuteGuarded());
            // For example, two Trading Central items and three Autochartist items give a list of
            // five, with the Trading Central items first.
            return items;
        }

        /// <summary>
        /// The creator is awaited here, so an exception raised while building the research items
        /// reaches the caller of this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IReadOnlyList<IMenuItemPO>> GetMultipleItems(MenuMultipleItemsType menuMultipleItemsType)
        {
            // A type with no creator gives an empty list instead of throwing, so callers can
            // always iterate the result.
            return _multipleItemsActions.TryGetValue(menuMultipleItemsType, out var creator)
                ? await creator()
                : new List<IMenuItemPO>();
        }

    }

}
