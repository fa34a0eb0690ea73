using System;
using System.Globalization;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.SynevelRegistration;

namespace FenvaRex.Mobile.Core.Services.PushNotifications
{
    /// <summary>
    /// The device side of the push registration: the push provider's tokens, the registration of a new
    /// token, its removal, and the message when the registration failed.
    /// </summary>
    public partial class PushRegistrationService : IInjector<IPushTokenProvider>, IInjector<IDialogService>, IInjector<ILocalizationProvider>
    {
        private const string RegistrationFailedKey = "PushNotificationsRegistrationFailed";

        private IPushTokenProvider _pushTokenProvider;
        private IDialogService _dialogService;
        private ILocalizationProvider _localizationProvider;

        public Task RegisterForOsPushTokensAsync(Action<string> onNewToken) => _pushTokenProvider.RegisterForPushTokensAsync(onNewToken);

        public Task<ApiErrorResponseDTO> RegisterPushDeviceAsync(string model, string pushToken) => Register(pushToken);

        public Task<ApiErrorResponseDTO> Unregister(string pushToken) =>
            _synevelRegistrationEndpoint.Value.Unregister(new RegistrationUpdateTokenRequest { DeviceId = _deviceInfoService.DeviceUniqueId, Token = pushToken });

        public void ShowFailureToRegisterPushNotifications() => _dialogService.ShowToast(_localizationProvider[RegistrationFailedKey]);

        void IInjector<IPushTokenProvider>.Inject(IPushTokenProvider service) => _pushTokenProvider = service;

        void IInjector<IDialogService>.Inject(IDialogService service) => _dialogService = service;

        void IInjector<ILocalizationProvider>.Inject(ILocalizationProvider service) => _localizationProvider = service;
    }

    /// <summary>
    /// The texts of the registration's welcome message.
    /// </summary>
    public static class PushRegistrationTextExtensions
    {
        /// <summary>
        /// The culture's name in words, e.g. "English (United Kingdom)".
        /// </summary>
        public static string Humanize(this CultureInfo cultureInfo) => cultureInfo.EnglishName;

        /// <summary>
        /// The text cut to the given length.
        /// </summary>
        public static string Shorten(this string text, int maxLength) => text.Length <= maxLength ? text : text.Substring(0, maxLength);
    }
}
