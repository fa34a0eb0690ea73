/*
 * Specializes the menu view model for MetaTrader users. The constructor passes the MetaTrader
 * menu-items action to the base as its menu-items action, together with the logout, inbox, client
 * preferences, account switching and active view model dependencies. It also keeps that action in
 * a field.
 */
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Commands.Logout.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using SOLRIRO.Shared.Abstractions.Actions.Account;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Account;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader
{
	/// <summary>
	/// Tags the class with the key MenuTitle for its tab bar title.
	/// </summary>
	[TabBarTitle("MenuTitle")]
	public class MenuMetaTraderViewModel : MenuViewModel
	{
		/// <summary>
		/// Holds the same instance handed to the base constructor, kept under its
		/// MetaTrader-specific type.
		/// </summary>
		private readonly IPrepareMenuItemsMetaTraderAction _prepareMenuItemsMetaTraderAction;

		/// <summary>
		/// The MetaTrader user's menu is prepared by its own action.
		/// </summary>
		public MenuMetaTraderViewModel(IPrepareMenuItemsMetaTraderAction prepareMenuItemsMetaTraderAction,
			ILogOutCommandBuilder logOutCommandBuilder,
			IRefreshInboxMenuItemAction refreshInboxMenuItemAction,
			IClientPreferencesRepository clientPreferencesRepository,
			IAccountSwitcherPO accountSwitcherPO,
			IHandleSwitchAccountAction handleSwitchAccountAction,
			IActiveViewModelsService activeViewModelsService)
			: base(prepareMenuItemsMetaTraderAction, logOutCommandBuilder, refreshInboxMenuItemAction, clientPreferencesRepository,
				accountSwitcherPO, handleSwitchAccountAction, activeViewModelsService)
		{
			_prepareMenuItemsMetaTraderAction = prepareMenuItemsMetaTraderAction;
		}
	}
}
