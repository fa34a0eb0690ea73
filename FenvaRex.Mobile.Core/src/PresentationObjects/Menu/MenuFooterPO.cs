/*
 * Menu footer item that exposes a caller-supplied logout command and a label localized once at
 * construction, so the text is fixed afterwards.
 */
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu;

public class MenuFooterPO : POBase, IMenuFooterPO
{
    public MenuFooterPO(IMvxAsyncCommand logOutCommand)
    {
        LogOutCommand = logOutCommand;
        Text = LocalizationProvider[nameof(Localization.AppResources.Logout)];
    }

    public IMvxAsyncCommand LogOutCommand { get; }
    public string Text { get; }
}
