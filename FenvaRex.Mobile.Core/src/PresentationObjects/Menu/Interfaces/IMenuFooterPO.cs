/*
 * Menu footer item whose only added member is an optional log-out command.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

public interface IMenuFooterPO : IMenuItemPOBase
{
    IMvxAsyncCommand? LogOutCommand { get; }
}
