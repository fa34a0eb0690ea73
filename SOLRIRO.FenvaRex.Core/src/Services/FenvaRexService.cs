/*
 * Fronts the log-on, two-factor, password change and log-off calls of a remote authentication
 * service, building its clients through a factory of rest client factories. LogInAsync builds a
 * new client on every call, one that adds a device id header as well as the session headers. The
 * other calls share one client that is created lazily, cached, and also published to a static
 * holder on CookieValueMappers. A separate setup path registers one factory per services config
 * and pushes the credentials holder's URLs to the managed client factory.
 * RemoveIxviVioSessionIfRequired remembers the last session it was given, so that a later switch
 * can log that session off.
 */
using Newtonsoft.Json;
using Refit;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CookieCollection = System.Collections.Generic.IDictionary<string, string>;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Configs.Interfaces;
using SOLRIRO.FenvaRex.Core.DTO.Request;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Core.Extensions;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Core.Mappers.DataTypes;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;
using System.Net.Http.Headers;

namespace SOLRIRO.FenvaRex.Core.Services
{
    public partial class FenvaRexService : IFenvaRexService
    {
        private readonly IRestClientFactoryFactory _restClientFactoryFactory;
        private readonly ICredentialsHolder _credentialsHolder;
        private readonly string _appComments;
        private readonly string _appKey;
        private readonly string _appVersion;
        private readonly IEnumerable<IServicesConfig> _configs;
        private readonly Type _defaultKey;
        /// <summary>
        /// One factory per services config, keyed by the config's Interface type, or by
        /// typeof(IServicesConfig) when that is null.
        /// </summary>
        private readonly Dictionary<Type, IRestClientFactory> _factories;
        private IAuthenticationService _authenticationService;
        private bool _configurationInitialized;
        /// <summary>
        /// Session id and user name recorded by the last call to RemoveIxviVioSessionIfRequired;
        /// the next call may log this pair off.
        /// </summary>
        private string _previousSessionId;
        private string _previousUsername;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Leaves the app key, version and comments at their empty defaults, so log-ons through
        /// this constructor send the plain request DTO.
        /// </summary>
        public FenvaRexService(IRestClientFactoryFactory restClientFactoryFactory, ICredentialsHolder credentialsHolder,
            params IServicesConfig[] configs)
            : this(configs, restClientFactoryFactory, credentialsHolder)
        {
        }

        public FenvaRexService(IEnumerable<IServicesConfig> configs, IRestClientFactoryFactory restClientFactoryFactory,
            ICredentialsHolder credentialsHolder, string appKey = "", string appVersion = "", string appComments = "")
        {
            StaticMappers.Register();
            _defaultKey = typeof(IServicesConfig);
            _configs = configs;
            _factories = new Dictionary<Type, IRestClientFactory>();
            _restClientFactoryFactory = restClientFactoryFactory;
            _credentialsHolder = credentialsHolder;
            _appKey = appKey;
            _appVersion = appVersion;
            _appComments = appComments;
        }

        public async Task<ApiLogOnResponseDTO> LogInAsync(string deviceId, string username, string password,
            CancellationToken cancellationToken)
        {
            // Built fresh for each log-on rather than taken from the cached client, so the device
            // id header goes only on log-on requests.
            var authenticationService =
                _restClientFactoryFactory.Create(new DeviceIdRequestModifier(deviceId),
                    new AuthenticationHttpRequestModifier(_credentialsHolder))
                    .CreateForAuthenticationService();

            ApiLogOnRequestDTO dto = null;
            // The version decides the DTO: null or empty sends only the user name and password,
            // while any other value, say "2.1", sends the advanced DTO with the app key, version
            // and comments as well.
            switch (_appVersion)
            {
                case "":
                case null:
                    dto = new ApiLogOnRequestDTO
                    {
                        UserName = username,
                        Password = password
                    };
                    break;
                default:
                    dto = new ApiAdvancedLogOnRequestDTO
                    {
                        UserName = username,
                        Password = password,
                        AppKey = _appKey,
                        AppVersion = _appVersion,
                        AppComments = _appComments,
                    };
                    break;
            }

            // The reply is returned as received; nothing here stores its session in the
            // credentials holder.
            var response =
                await authenticationService.LogOn(dto, cancellationToken);

            return response;
        }

        /// <summary>
        /// Sends a code for the log-on's two-factor token to the chosen contact.
        /// </summary>
        public Task RequestTwoFactorCodeAsync(string twoFaToken, int contactId, CancellationToken cancellationToken) =>
            CreateAuthenticationService().RequestTwoFactorCode(new ApiTwoFactorCodeRequestDTO { ContactId = contactId }, twoFaToken, cancellationToken);

        /// <summary>
        /// A verified code completes the log-on: the reply carries the session.
        /// </summary>
        public Task<ApiLogOnResponseDTO> VerifyTwoFactorCodeAsync(string twoFaToken, string code, CancellationToken cancellationToken) =>
            CreateAuthenticationService().VerifyTwoFactorCode(new ApiVerifyTwoFactorCodeRequestDTO { TwoFaToken = twoFaToken, Code = code }, cancellationToken);

        public Task<ApiChangePasswordResponseDTO> ChangePasswordAsync(string username, string password, string newPassword, CancellationToken cancellationToken) =>
            CreateAuthenticationService().ChangePassword(new ApiChangePasswordRequestDTO { UserName = username, Password = password, NewPassword = newPassword }, cancellationToken);

        /// <summary>
        /// The first call builds and caches the client; later calls reuse it, as do
        /// RequestTwoFactorCodeAsync, VerifyTwoFactorCodeAsync, ChangePasswordAsync and the
        /// log-off.
        /// </summary>
        private IAuthenticationService CreateAuthenticationService()
        {
            if (_authenticationService == null)
            {
                InitializeAuthService();
            }
            return _authenticationService;
        }

        /// <summary>
        /// Connected while a session is held.
        /// </summary>
        public Task<bool> GetConnectionStatus()
        {
            // A null or empty session id counts as disconnected.
            return Task.FromResult(!string.IsNullOrEmpty(_credentialsHolder.CurrentSessionId));
        }

        /// <summary>
        /// The session an earlier switch left is ended on the server once it is held no longer; the
        /// session given is kept as the one this switch leaves.
        /// </summary>
        public async Task RemoveIxviVioSessionIfRequired(string sessionId)
        {
            // Only a session that exists, is not the one being switched to and is not the holder's
            // current one is logged off: previous "A", given "B" and current "B" logs A off, while
            // with current still "A" nothing is sent.
            if (!string.IsNullOrEmpty(_previousSessionId) && _previousSessionId != sessionId && _previousSessionId != _credentialsHolder.CurrentSessionId)
            {
                // A session the server has ended already is refused: the refusal is logged and the switch goes on.
                try
                {
                    await CreateAuthenticationService().LogOff(new ApiDeleteSessionRequestDTO { UserName = _previousUsername, Session = _previousSessionId });
                }
                catch (ApiException ex)
                {
                    Logger.Error(ex, "Error happened during LogOff");
                }
            }

            // Recorded even when the log-off failed or was skipped, so a skipped session is not
            // tried again by a later call.
            _previousSessionId = sessionId;
            // Paired with the holder's current user name, which the next log-off sends alongside
            // this session.
            _previousUsername = _credentialsHolder.CurrentUsername;
        }

        private void InitializeAuthService()
        {
            _authenticationService =
                _restClientFactoryFactory.Create(new AuthenticationHttpRequestModifier(_credentialsHolder))
                    .CreateForAuthenticationService();
            // The holder is static, so every rebuild of the client replaces the one
            // CookieValueMappers sees.
            CookieValueMappers.AuthenticationSessionServiceDataHolder = _authenticationService;
        }

        private void InitializeConfiguration()
        {
            foreach (var config in _configs)
            {
                AddConfig(config);
            }
            InitializeAuthService();
            // Pushes the credentials holder's API, trading and streaming URLs into the managed
            // client factory.
            _restClientFactoryFactory?.CreateManagedClientFactory()
                .UpdateConfiguration(_credentialsHolder.ApiUrl, _credentialsHolder.TradingUrl, _credentialsHolder.StreamingUrl);
            _configurationInitialized = true;
        }

        private void AddConfig(IServicesConfig config)
        {
            var key = config.Interface;
            if (key == null)
            {
                key = _defaultKey;
            }
            // Indexer assignment overwrites, so of two configs with the same Interface, or two
            // with none, the later one wins.
            _factories[key] = _restClientFactoryFactory?.Create(config.HttpRequestModifiers);
        }
    }
}
