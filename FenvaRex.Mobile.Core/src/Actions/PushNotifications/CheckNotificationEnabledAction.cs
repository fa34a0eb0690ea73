/*
 * Warns the logged-on user once that system notifications are off, when remote config asks for it.
 * ExecuteAsync returns early if the guard fails, the config flag is off, notifications are on, or
 * a stored per-user preference says the warning was already shown. Otherwise it shows a
 * confirmation dialog, may open the app's notification settings, and stores that preference so
 * later runs skip the dialog.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    public partial class CheckNotificationEnabledAction : GuardedAction, ICheckNotificationEnabledAction
    {
        /// <summary>
        /// The constant's value is its own name. It is both the key saved after the dialog and the
        /// key read back by HasNotificationDialogBeenShown, so renaming it makes users who already
        /// saw the dialog see it again.
        /// </summary>
        private const string SystemNotificationDialogWasShown = nameof(SystemNotificationDialogWasShown);

        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IUserRepository _userRepository;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IDialogService _dialogService;
        private readonly ISystemService _systemService;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IConfigService _configService;

        /// <inheritdoc />
        public IExecutionContext ExecutionContext { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceInfoService"><see cref="IDeviceInfoService"/></param>
        /// <param name="userRepository"><see cref="IUserRepository"/></param>
        /// <param name="localizationProvider"><see cref="ILocalizationProvider"/></param>
        /// <param name="dialogService"><see cref="IDialogService"/></param>
        /// <param name="systemService"><see cref="ISystemService"/></param>
        /// <param name="clientPreferencesRepository"><see cref="IClientPreferencesRepository"/></param>
        /// <param name="configService"><see cref="IConfigService"/></param>
        public CheckNotificationEnabledAction(IDeviceInfoService deviceInfoService,
            IUserRepository userRepository,
            ILocalizationProvider localizationProvider,
            IDialogService dialogService,
            ISystemService systemService,
            IClientPreferencesRepository clientPreferencesRepository,
            IConfigService configService)
        {
            _deviceInfoService = deviceInfoService;
            _userRepository = userRepository;
            _localizationProvider = localizationProvider;
            _dialogService = dialogService;
            _systemService = systemService;
            _clientPreferencesRepository = clientPreferencesRepository;
            _configService = configService;
        }

        /// <inheritdoc />
        public override async Task ExecuteAsync()
        {
            if (!CanRun())
                return;

            base.Execute();

            if (!_configService.RemoteConfig.ShouldWarnUserWithNotificationIsDisabled)
                return;

            // Checked before any repository call, so with notifications on there is no preference
            // lookup and no dialog.
            var isNotificationEnabled = _systemService.IsNotificationEnabled();

            if (isNotificationEnabled)
                return;

            var userName = _userRepository.GetLogonUserName();

            // Preferences are loaded for the logged-on user name, and the save below uses the same
            // name, so the flag is kept per user.
            var clientPreferenceObjects = await _clientPreferencesRepository.GetClientPreferencesByKeysAsync(userName);

            var hasNotificationDialogBeenShown = HasNotificationDialogBeenShown(clientPreferenceObjects);

            if (hasNotificationDialogBeenShown)
                return;

            var isResult = await _dialogService.RunConfirmationDialogAsync(
                _localizationProvider.AppResources.WarningNotificationDisabledTitle,
                _localizationProvider.AppResources.WarningNotificationDisabledMessage,
                _localizationProvider.AppResources.Close,
                _localizationProvider.AppResources.GoToSettings);

            // A null outcome returns before the flag is saved, so the dialog can appear again on
            // the next run.
            if (isResult is null)
                return;

            // A true Result opens the app's system notification settings; a false one does not,
            // and both fall through to saving the flag.
            if (isResult.Result)
                _systemService.GoToAppSystemNotificationSettings();

            await _clientPreferencesRepository.SaveClientPreferenceAsync(SystemNotificationDialogWasShown, true,
                userName);
        }

        /// <summary>
        /// Looks up the shared key in the loaded preferences, parsing it with bool.TryParse and
        /// passing false as TryGet's last argument. A true result makes ExecuteAsync return before
        /// the dialog.
        /// </summary>
        private bool HasNotificationDialogBeenShown(
            FenvaRex.Mobile.Core.Common.DataSource.Base.IRealTimeData<int, Domain.Models.ClientPreferenceObject.ClientPreferenceObjectData> clientPreferenceObjects)
        {
            var key = clientPreferenceObjects.TryGet(SystemNotificationDialogWasShown, bool.TryParse, false);

            return key;
        }
    }
}
