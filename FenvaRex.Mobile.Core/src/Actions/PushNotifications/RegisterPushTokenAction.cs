/*
 * Registers for OS push tokens and sends each new token, together with the device model, to the
 * push registration service on a background thread. Each token gets a two-second wait and then a
 * retried registration call. If no attempt succeeds, the service's failure message is shown. A
 * local noSuccess flag links the pieces: the registration call clears it, and both the retry
 * predicate and the final check read it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Anotar.NLog;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PushNotifications;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.DTO.Response;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    [SingleInstanceIoCRegistration(false)]
    public partial class RegisterPushTokenAction : GuardedAction, IRegisterPushTokenAction
    {
        /// <summary>
        /// Waited once per token before the first registration attempt, not between retries.
        /// </summary>
        private static readonly TimeSpan DelayBetweenCalls = TimeSpan.FromSeconds(2);

        private readonly IPushRegistrationService _pushRegistrationService;
        private readonly ITryAgainService _tryAgainService;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IUserRepository _userRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegisterPushTokenAction(IPushRegistrationService pushRegistrationService,
                                       ITryAgainService tryAgainService,
                                       ILocalizationProvider localizationProvider,
                                       IDeviceInfoService deviceInfoService,
                                       IDialogService dialogService,
                                       IUserRepository userRepository)
        {
            _pushRegistrationService = pushRegistrationService;
            _tryAgainService = tryAgainService;
            _deviceInfoService = deviceInfoService;
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
            _userRepository = userRepository;
        }

        public async override Task ExecuteAsync()
        {
            if (!CanRun())
                return;

            base.Execute();

            // Invoked by the registration service for each token it delivers. Each invocation gets
            // its own noSuccess flag and retry loop.
            void OnNewTokenReceivedAction(string newToken)
            {
                LogTo.Debug("New Push Token received.");

                // Starts true and is cleared only after RegisterPushDeviceAsync returns without
                // throwing. Any returned result, including an error response DTO, counts as
                // success.
                var noSuccess = true;

                async Task<ApiErrorResponseDTO> RegisterNewPushToken()
                {
                    try
                    {
                        var result = await _pushRegistrationService.RegisterPushDeviceAsync(_deviceInfoService.Model, newToken);
                        LogTo.Debug($"Registered new Push Token returned result: {result}");

                        noSuccess = false;
                        return result;
                    }
                    catch (Exception e)
                    {
                        // Logs and rethrows so the retry service sees the failure; noSuccess stays
                        // true for the predicate.
                        LogTo.Error(e, e.Message);
                        throw;
                    }
                }

                RunOnBackgroundThread(async () =>
                {
                    await Task.Delay(DelayBetweenCalls);

                    // The predicate stops retrying once nextAttempt reaches 2. Otherwise it keeps retrying
                    // while no call has succeeded.
                    var result = await _tryAgainService.TryWithDefaultDelayWhileAsync(RegisterNewPushToken, TryAgainDefaultSettings, (nextAttempt) =>
                    {
                        if (nextAttempt >= 2)
                            return false;

                        return noSuccess;
                    });

                    // Reached with noSuccess still true only when the predicate stopped the
                    // retries with every call failed.
                    if (!noSuccess)
                        return;

                    _pushRegistrationService.ShowFailureToRegisterPushNotifications();
                });
            }

            // Awaits only the OS registration. Token uploads run later in their own background
            // work and are not awaited here.
            await _pushRegistrationService.RegisterForOsPushTokensAsync(OnNewTokenReceivedAction);
        }
    }
}
