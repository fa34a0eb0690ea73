/*
 * Hides the soft keyboard through the injected input prompt fragment whenever a
 * UserLoggedOutMessage arrives, and completes synchronously.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Logout;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Droid.Fragments.Base;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Shell;
public class HideKeyboardOnLoggedOutMessageObserver : MessageObserver<UserLoggedOutMessage>
{
    /// <summary>
    /// This reference is strong and is used without a null check, so it must be non-null whenever a
    /// message can arrive.
    /// </summary>
    private readonly IInputPromptFragmentBase _inputPromptFragment;

    public HideKeyboardOnLoggedOutMessageObserver(IInputPromptFragmentBase inputPromptFragment) : base(false)
        => _inputPromptFragment = inputPromptFragment;

    protected override Task OnMessageArrived(UserLoggedOutMessage messageToHandle)
    {
        _inputPromptFragment.HideSoftKeyboard();

        return Task.CompletedTask;
    }
}
