/*
 * Warms up the chasing-returns page after log-in by sending one GET request to its URL with a
 * preload flag appended, then discarding the response. The request is skipped when the
 * chasing-returns service has no valid info. The URL is built from the device time zone and the
 * configured chasing-returns style.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public class PreloadPerformanceAnalyticsAction : GuardedAction, IPreloadPerformanceAnalyticsAction
    {
        /// <summary>
        /// Starts with '&amp;', so it forms an extra parameter only when the created URL already
        /// carries a query string.
        /// </summary>
        private const string PreloadParameter = "&preload=true";
        private readonly IChasingReturnsService _chasingReturnsService;
        private readonly IConfigService _configService;
        private readonly IDeviceInfoService _deviceInfoService;
        /// <summary>
        /// Injected rather than created here, so this action never disposes it.
        /// </summary>
        private readonly HttpClient _httpClient;

        #region Constructor

        public PreloadPerformanceAnalyticsAction(
            IChasingReturnsService chasingReturnsService,
            IConfigService configService,
            IDeviceInfoService deviceInfoService,
            HttpClient httpClient)
        {
            _chasingReturnsService = chasingReturnsService;
            _configService = configService;
            _deviceInfoService = deviceInfoService;
            _httpClient = httpClient;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Requests the chasing-returns page once with the preload flag, so its data is ready
        /// when the user opens it; nothing is loaded while the user's chasing-returns token is
        /// not valid.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            // The info is only null-checked here and is not otherwise used.
            if (_chasingReturnsService.GetChasingReturnsInfoIfValid() is null) return;

            var url = _chasingReturnsService.CreateUrl(_deviceInfoService.DeviceTimeZone, _configService["Keys:ChasingReturnsStyle"]);

            // Only the request itself matters: the response is disposed unread when the method
            // ends and its status is not checked. A network failure or a cancellation throws out
            // of Execute.
            using var _ = await _httpClient.GetAsync(url + PreloadParameter, cancellationToken);
        }

        #endregion Methods
    }
}
