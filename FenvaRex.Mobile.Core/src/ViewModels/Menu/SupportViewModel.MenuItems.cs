using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Menu
{
    /// <summary>
    /// The support screen's menu rows: a localized title running a command.
    /// </summary>
    public partial class SupportViewModel
    {
        private IMenuItemPO PrepareMenuItem(string textKey, IMvxAsyncCommand command)
        {
            var item = new MenuItemPO { ActionCommand = command };
            item.Text = item.LocalizationProvider[textKey];
            return item;
        }
    }
}
