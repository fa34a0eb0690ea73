/*
 * Fills in defaults for notification preferences. Each key in NotificationPreferences.All whose
 * stored ToggleState reads back null is saved with DefaultNotificationsToggleState, and keys
 * already set are left alone.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Constants.Preferences;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    /// <summary>
    /// A notification preference the client has never set is stored with the default state.
    /// </summary>
    public partial class SetUpUserNotificationPreferencesAction
    {
        /// <summary>
        /// The interface's parameterless Execute goes through ExecuteGuarded rather than calling
        /// the protected override directly.
        /// </summary>
        Task ISetUpUserNotificationPreferencesAction.Execute() => ExecuteGuarded();

        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            foreach (var key in NotificationPreferences.All)
            {
                // Keys are checked one at a time, in order, and a save happens only for a key with
                // no stored state.
                if (await _clientPreferencesRepository.Get<ToggleState>(key, cancellationToken) == null)
                    await _clientPreferencesRepository.Save(key, DefaultNotificationsToggleState);
            }
        }
    }
}
