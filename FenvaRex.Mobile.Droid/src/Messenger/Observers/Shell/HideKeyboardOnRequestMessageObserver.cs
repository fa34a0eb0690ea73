/*
 * Hides the soft keyboard through the injected input prompt fragment whenever a
 * HideKeyboardRequestMessage arrives. It differs from the logout observer only in the message type
 * it listens for.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Common;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Droid.Fragments.Base;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Shell;
public class HideKeyboardOnRequestMessageObserver : MessageObserver<HideKeyboardRequestMessage>
{
    private readonly IInputPromptFragmentBase _inputPromptFragment;

    public HideKeyboardOnRequestMessageObserver(IInputPromptFragmentBase inputPromptFragment) : base(false)
        => _inputPromptFragment = inputPromptFragment;

    protected override Task OnMessageArrived(HideKeyboardRequestMessage messageToHandle)
    {
        // There is no null check here, so the fragment passed to the constructor must be non-null.
        _inputPromptFragment.HideSoftKeyboard();

        return Task.CompletedTask;
    }
}
