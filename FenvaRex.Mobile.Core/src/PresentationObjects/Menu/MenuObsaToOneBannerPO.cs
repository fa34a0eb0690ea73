/*
 * Menu banner item that wraps caller-supplied click and close delegates in async commands built
 * once, alongside a fixed title and text.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu;

public class MenuObsaToOneBannerPO : POBase, IMenuItemPOBase
{
    public MenuObsaToOneBannerPO(Func<Task> clickAction, Func<Task> closeAction, string title, string text)
    {
        ClickedCommand = new MvxAsyncCommand(clickAction);
        CloseCommand = new MvxAsyncCommand(closeAction);
        Title = title;
        Text = text;
    }

    public IMvxCommand CloseCommand { get; }
    public IMvxCommand ClickedCommand { get; }
    public string Title { get; }
    public string Text { get; }
}
