/*
 * Holds the client preferences repository and a default that switches notifications on, for
 * setting up a user's notification preferences.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Constants.Preferences;
using ToggleStateExtensions = FenvaRex.Domain.Extensions.ToggleStateExtensions;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public partial class SetUpUserNotificationPreferencesAction : GuardedAction, ISetUpUserNotificationPreferencesAction
    {
        #region Fields

        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        #endregion Fields

        #region Constructor

        public SetUpUserNotificationPreferencesAction(IClientPreferencesRepository clientPreferencesRepository)
        {
            _clientPreferencesRepository = clientPreferencesRepository;
        }

        #endregion Constructor

        #region Props

        /// <summary>
        /// This is a constant true, so the toggle state below is always derived from true.
        /// </summary>
        private static bool DefaultNotificationsEnabled => true;

        /// <summary>
        /// Recomputed on each read by passing the enabled flag to ToggleStateExtensions.OnIf.
        /// </summary>
        private static ToggleState DefaultNotificationsToggleState => ToggleStateExtensions.OnIf(DefaultNotificationsEnabled);

        #endregion Props
    }
}
