using System.Net.Http;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    /// <summary>
    /// Warms performance-analytics data after login, using the config, device info and the injected
    /// HttpClient.
    /// </summary>
    public class PreloadPerformanceAnalyticsAction : GuardedAction, IPreloadPerformanceAnalyticsAction
    {
        /// <summary>
        /// Query fragment starting with '&amp;', so it must be appended to a URL that already has a
        /// query string.
        /// </summary>
        private const string PreloadParameter = "&preload=true";
        private readonly IChasingReturnsService _chasingReturnsService;
        private readonly IConfigService _configService;
        private readonly IDeviceInfoService _deviceInfoService;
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

        #endregion Methods
    }
}
