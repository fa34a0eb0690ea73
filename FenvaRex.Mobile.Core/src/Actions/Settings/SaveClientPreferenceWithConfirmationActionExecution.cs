/*
 * Saves a client preference only after the user says yes to a confirmation dialog.
 * ExecuteWithConfirmationAsync stores the message key in a field, then passes the key, the value
 * and the toggle flag to ExecuteGuarded as a payload. Execute reads that field when it builds the
 * dialog, so the key must be set before the guarded run starts. On a no, the bound switch is
 * flipped back and nothing is saved.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.Settings.Payloads;

namespace FenvaRex.Mobile.Core.Actions.Settings
{
    /// <summary>
    /// The preference is saved (as on/off when it is a toggle state) once the user confirms; a switch
    /// the user declines goes back.
    /// </summary>
    public partial class SaveClientPreferenceWithConfirmationAction
    {
        private const string ConfirmationTitleKey = "Confirm";

        /// <summary>
        /// Shared between the two methods; a run started through ExecuteGuarded directly uses
        /// whatever key the last ExecuteWithConfirmationAsync call left here.
        /// </summary>
        private string _confirmationMessageKey;

        public Task ExecuteWithConfirmationAsync(string key, bool value, string confirmationMessageKey, bool shouldUseToggleState,
            CancellationToken cancellationToken)
        {
            _confirmationMessageKey = confirmationMessageKey;
            return ExecuteGuarded(new SaveClientPreferenceWithConfirmationActionPayload(key, value, shouldUseToggleState), cancellationToken);
        }

        protected override async Task Execute(SaveClientPreferenceWithConfirmationActionPayload parameter, CancellationToken cancellationToken = default)
        {
            var confirmed = await _commonDialogsService.SimpleYesNoDialog(
                _confirmationDialogPayloadFactory.Create(ConfirmationTitleKey, _confirmationMessageKey));
            if (!confirmed)
            {
                // Sets the switch to the opposite of the value asked for, so a declined true
                // leaves IsOn false; with no data context nothing is reverted.
                if (DataContext != null)
                    DataContext.IsOn = !parameter.Value;
                return;
            }

            if (parameter.ShouldUseToggleState)
                await _clientPreferencesRepository.Save(parameter.Key, parameter.Value ? ToggleState.On : ToggleState.Off);
            else
                await _clientPreferencesRepository.Save(parameter.Key, parameter.Value);
        }
    }
}
