/*
 * Re-initializes the menu view model whenever a contract change message arrives. The returned task
 * is Initialize's own, so handling completes when initialization does.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.User;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Menu;

public class ContractChangedMessageMenuObserver : MessageObserver<ContractChangedMessage>
{
    private readonly IMenuViewModel _menuViewModel;

    public ContractChangedMessageMenuObserver(IMenuViewModel menuViewModel) : base(performWhileComposed: false)
    {
        // No null check; a null view model fails on the first message.
        _menuViewModel = menuViewModel;
    }

    #region Overrides of MessageObserver<ContractChangedMessage>

    protected override Task OnMessageArrived(ContractChangedMessage messageToHandle)
    {
        return _menuViewModel.Initialize();
    }

    #endregion
}
