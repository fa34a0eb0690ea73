/*
 * Builds the smart-signals menu item, or returns null when the signals component flag is off. The
 * flag is read on every Execute, so a changed setting changes the result without recreating the
 * action. Every item this instance returns shares one click command.
 */
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Commands.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.Menu
{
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
            // The command is built once here, so every item returned later carries this same
            // command instance.
            _onSmartSignalsClickedCommand = onSmartSignalsClickedCommandBuilder.BuildCommand();
        }

        /// <summary>
        /// The item is offered only while the signals component is enabled; it carries the signals screen's title.
        /// </summary>
        protected override Task<IMenuItemPO> Execute(CancellationToken cancellationToken = default)
        {
            // A null result stands for "no menu item" while the signals component is disabled.
            if (!_interestingItemsPlugin.GetItemAsBool(InterestingItems.EnableSignalsComponent))
                return Task.FromResult<IMenuItemPO>(null);

            var item = new MenuItemPO { ActionCommand = _onSmartSignalsClickedCommand };
            // Text comes from the item's own LocalizationProvider, so the item has to exist before
            // its text can be set.
            item.Text = item.LocalizationProvider["SmartSignals"];
            return Task.FromResult<IMenuItemPO>(item);
        }
    }
}
