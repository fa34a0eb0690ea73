using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Payloads;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings.Interfaces
{
    /// <summary>
    /// What callers of SaveClientPreferenceWithConfirmationAction use of it.
    /// </summary>
    public interface ISaveClientPreferenceWithConfirmationAction : IGuardedDataContextAction<IMenuSwitchItemPO, SaveClientPreferenceWithConfirmationActionPayload>
    {
        /// <summary>
        /// Asks the user to confirm the message, then saves the preference's new value.
        /// </summary>
        System.Threading.Tasks.Task ExecuteWithConfirmationAsync(string key, bool value, string confirmationMessageKey,
            bool shouldUseToggleState, System.Threading.CancellationToken cancellationToken);
    }
}
