using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;

namespace FenvaRex.Mobile.Core.ViewModels.MetaTrader
{
	/// <summary>
	/// The tab title is given as a resource key and not as display text.
	/// </summary>
	[TabBarTitle("MenuTitle")]
	public class MenuMetaTraderViewModel : MenuViewModel
	{
		/// <summary>
		/// Held as a readonly field, so it can only be set in a constructor.
		/// </summary>
		private readonly IPrepareMenuItemsMetaTraderAction _prepareMenuItemsMetaTraderAction;
	}
}
