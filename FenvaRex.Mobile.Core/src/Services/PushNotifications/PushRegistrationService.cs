/*
 * Registers this device's push token with a remote registration endpoint and can later replace
 * that token, returning the endpoint's error object. Both methods resolve the lazily created
 * endpoint client only when they run, and both identify the device by the device info service's
 * unique id. Registration also sends the platform and a short welcome text built from the app
 * name, the humanized culture and the device id.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using Humanizer;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.SynevelRegistration;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services.PushNotifications
{
    public partial class PushRegistrationService : IPushRegistrationService
    {
        /// <summary>
        /// Read through Value only inside the two methods, so the endpoint client is created on the
        /// first push call rather than when this service is constructed.
        /// </summary>
        private readonly Lazy<ISynevelRegistrationEndpoint> _synevelRegistrationEndpoint;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly IUserRepository _userRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly IConfigService _configService;

        public PushRegistrationService(
            Lazy<ISynevelRegistrationEndpoint> synevelRegistrationEndpoint,
            IDeviceInfoService deviceInfoService,
            IUserRepository userRepository,
            ICulturesRepository culturesRepository,
            IConfigService configService)
        {
            _synevelRegistrationEndpoint = synevelRegistrationEndpoint;
            _deviceInfoService = deviceInfoService;
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
            _configService = configService;
        }

        public async Task<ApiErrorResponseDTO> UpdateToken(string pushToken)
        {
            var client = _synevelRegistrationEndpoint.Value;

            var request = new RegistrationUpdateTokenRequest
            {
                DeviceId = _deviceInfoService.DeviceUniqueId,
                Token = pushToken,
            };

            var error = await client.UpdateToken(request);

            return error;
        }

        public async Task<ApiErrorResponseDTO> Register(string pushToken)
        {
            const int maxLength = 32;
            // As an example, a 10-character app name, a 15-character culture text and a
            // 20-character device id give 10 + 1 + 15 + 1 + 20 = 47 characters, which is over the
            // 32 limit.
            var message = _configService.AppName + " " + _culturesRepository.CultureInfo.Humanize() + " " + _deviceInfoService.DeviceId;

            // Texts of 32 characters or fewer are sent unchanged; only longer ones are passed to
            // Shorten with the limit.
            if (message.Length > maxLength)
            {
                message = message.Shorten(maxLength);
            }

            var client = _synevelRegistrationEndpoint.Value;
            // The request identifies the device by DeviceUniqueId, while the welcome text uses the
            // separate DeviceId property.
            var request = new RegistrationRequest
            {
                DeviceId = _deviceInfoService.DeviceUniqueId,
                Token = pushToken,
                Platform = _deviceInfoService.DevicePlatform,
                WelcomeMessage = message
            };

            var error = await client.Register(request);

            return error;
        }
    }
}
