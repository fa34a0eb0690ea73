/*
 * Saves a preference value to the client preferences repository while a busy indicator is shown.
 * Only when that save reports success does it apply the accompanying boolean setting through the
 * set-setting action. One parameter serves both steps, because it is itself a
 * SetSettingParameter<bool>.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.Preferences
{
    public class SavePreferenceAction<TPreferenceValue> :
        GuardedAction<SetPreferenceParameter<bool, TPreferenceValue>>, ISavePreferenceAction<TPreferenceValue>
    {
        private readonly IMvxMessenger _messenger;
        private readonly ISetSettingAction<bool> _setSetting;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        public SavePreferenceAction(IMvxMessenger messenger, ISetSettingAction<bool> setSetting,
            IClientPreferencesRepository clientPreferencesRepository)
        {
            _messenger = messenger;
            _setSetting = setSetting;
            _clientPreferencesRepository = clientPreferencesRepository;
        }

        protected override async Task Execute(SetPreferenceParameter<bool, TPreferenceValue> parameter,
            CancellationToken cancellationToken = default)
        {
            // The busy indicator started here is stopped in the finally block, which keeps the
            // start and stop calls paired.
            _messenger.StartLongRunningAction(this, BusyHandlerType);
            try
            {
                var saveClientPreferenceResult =
                    await _clientPreferencesRepository.Save(parameter.PreferenceKey, parameter.PreferenceSettingValue);

                // A false result from Save skips the setting update, so the setting is only
                // changed after the preference has been stored.
                if (saveClientPreferenceResult)
                {
                    // The set-setting action receives the whole parameter as a
                    // SetSettingParameter<bool>. PreferenceKey and PreferenceSettingValue matter
                    // only to the save above.
                    await _setSetting.ExecuteGuarded(parameter);
                }
            }
            finally
            {
                _messenger.StopLongRunningAction(this, BusyHandlerType);
            }
        }
    }
}
