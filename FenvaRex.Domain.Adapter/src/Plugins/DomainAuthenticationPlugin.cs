/*
 * Logs a user on to the remote service with this device's id and maps the reply to authentication
 * details. On success it records the session's client account id and sets up the session. Setting
 * up writes the username and session id into the shared credentials holder and raises its change
 * event. Reusing a session does the same setup, but only when the session differs from the current
 * one. Only Authenticate fills the session-to-account map, so only sessions it opened report a
 * client account.
 */
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Anotar.NLog;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Plugins
{
	public class DomainAuthenticationPlugin : IDomainAuthenticationPlugin
	{
		private readonly IFenvaRexService _fenvaRexService;

		private readonly IStreamingClientsHolder _streamingClientsHolder;

		private readonly IPriceChangesSubscriptionManager _priceChangesSubscriptionManager;

		private readonly IDeviceIdService _deviceIdService;

		private readonly IMapper _mapper;

		private readonly ITradingAccountsService _tradingAccountsService;

		/// <summary>
		/// Holds the current username and session id; SetupSessionData writes it, and
		/// ReuseSessionAndEstablishClientAccount compares against it to skip a repeat setup.
		/// </summary>
		private readonly SOLRIRO.FenvaRex.Common.ICredentialsHolder _credentialsHolder;

		/// <summary>
		/// Client account that each log-on session was opened for.
		/// </summary>
		private readonly ConcurrentDictionary<string, int> _sessionClientAccountIds = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// All dependencies are stored as given; none is checked for null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DomainAuthenticationPlugin(IFenvaRexService fenvaRexService, IStreamingClientsHolder streamingClientsHolder, IPriceChangesSubscriptionManager priceChangesSubscriptionManager, IDeviceIdService deviceIdService, IMapper mapper, ITradingAccountsService tradingAccountsService, SOLRIRO.FenvaRex.Common.ICredentialsHolder credentialsHolder)
		{
			_credentialsHolder = credentialsHolder;
			_tradingAccountsService = tradingAccountsService;
			_fenvaRexService = fenvaRexService;
			_streamingClientsHolder = streamingClientsHolder;
			_priceChangesSubscriptionManager = priceChangesSubscriptionManager;
			_deviceIdService = deviceIdService;
			_mapper = mapper;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public async Task<IAuthenticationDetails> Authenticate(string username, string password, CancellationToken cancellationToken = default)
		{
			var deviceId = await _deviceIdService.GetDeviceId();
			var response = await _fenvaRexService.LogInAsync(deviceId, username, password, cancellationToken);
			var authenticationDetails = _mapper.Map<ApiLogOnResponseDTO, IAuthenticationDetails>(response);

			// A failed log-on returns the mapped details without touching the credentials or the
			// session map.
			if (authenticationDetails.IsLoggedIn)
			{
				// If the same session id comes back again, the indexer overwrites its earlier
				// account id.
				_sessionClientAccountIds[response.Session] = response.ClientAccountId;
				await SetupSessionData(username, response.Session);
			}

			return authenticationDetails;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task AuthenticateWithSession(string username, string sessionId)
		{
			// The session is not checked with the service and no client account is recorded, so
			// ReuseSessionAndEstablishClientAccount returns null for it.
			return SetupSessionData(username, sessionId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<bool> Logout(string username)
		{
			// The streams of the session end with it.
			_streamingClientsHolder.DisposeClients();
			// The result is true in every case, and the username is not used.
			return Task.FromResult(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IUserRoles GetRoles(string username, string sessionId)
		{
			// Blocks until the account lookup finishes; a null result gives null roles rather than
			// empty ones.
			var accountInformation = _tradingAccountsService.GetUserAccountInformation(username, sessionId).Result;
			if (accountInformation == null)
				return null;

			// The last flag is true when any trading account is of type Crypto, so an empty
			// account list gives false.
			return new UserRoles(accountInformation.IsNfaEnabledClient, accountInformation.IsMetaTraderClient,
				accountInformation.IsDMAClient, accountInformation.IsCashEquityClient,
				accountInformation.AllTradingAccounts.Any(account => account.TradingAccountType == AccountType.Crypto));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? ReuseSessionAndEstablishClientAccount(string username, string sessionId)
		{
			// The session becomes the one later calls carry (a user made from a session has set up none);
			// a session opened by this log-on keeps its client account, any other gets the default one.
			if (_credentialsHolder.CurrentSessionId != sessionId)
				SetupSessionData(username, sessionId).Wait();
			// Example: session "A" stored with 123 gives 123; a session stored with 0, or never
			// stored, gives null.
			return _sessionClientAccountIds.TryGetValue(sessionId, out var clientAccountId) && clientAccountId != 0 ? clientAccountId : (int?)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task SetupSessionData(string username, string sessionId)
		{
			// Every later REST call and stream carries the session.
			_credentialsHolder.SetCurrentUsername(username);
			_credentialsHolder.SetCurrentSessionId(sessionId);
			// Raised after both setters, so handlers see the new username and session together.
			_credentialsHolder.RaiseCredentialsChanged();
			await Task.CompletedTask;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private async Task<bool> TryRestoreSession(string username)
		{
			// Any exception from the status query becomes false.
			bool result;
			try
			{
				// The connection status alone decides the result; username is not consulted.
				bool flag = await _fenvaRexService.GetConnectionStatus();
				result = flag;
			}
			catch (Exception ex)
			{
				return false;
			}
			return result;
		}
	}
}
