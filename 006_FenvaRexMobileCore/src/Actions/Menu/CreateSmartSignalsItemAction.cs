using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Commands.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
    /// <summary>
    /// Builds the signals menu item, with one click command shared by every item it produces.
    /// </summary>
    public class CreateSmartSignalsItemAction
        : GuardedResultAction<IMenuItemPO>,
          ICreateSmartSignalsItemAction
    {
        private readonly IInterestingItemsPlugin _interestingItemsPlugin;
        private readonly IMvxAsyncCommand _onSmartSignalsClickedCommand;

        public CreateSmartSignalsItemAction(
            IInterestingItemsPlugin interestingItemsPlugin,
            IOnSmartSignalsClickedCommandBuilder onSmartSignalsClickedCommandBuilder)
        {
            _interestingItemsPlugin = interestingItemsPlugin;
            // The command is built once here in the constructor, not on each call.
            _onSmartSignalsClickedCommand = onSmartSignalsClickedCommandBuilder.Build();
        }
    }
}
