/*
 * Keeps one cached streaming client per client type, built from a config URL and the current
 * credentials, and drops them all when credentials change. The credentials handler disposes every
 * cached client and sets a flag. The next GetStreamingClient call, under the same lock, clears the
 * map and builds new clients, so a disposed client is not handed out. Cached clients get an
 * auto-reconnect listener that wraps a session-refused listener holding the logout action.
 * CreateClientSubscribedToMarket builds an uncached, already initialized client subscribed to one
 * market's prices.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;
using FenvaRex.Mobile.Core.Config;

namespace FenvaRex.Mobile.Core.Services.Streaming
{
	public class StreamingClientsHolder : IStreamingClientsHolder
	{
		private readonly IDictionary<StreamingClientType, StreamingClient> _streamingClients;
		private readonly IConfigService _configService;
		private readonly ICredentialsHolder _credentialsHolder;
		private readonly IConnectivityWatcher _connectivityWatcher;

		/// <summary>
		/// Kept lazy and passed unresolved into each session-refused listener.
		/// </summary>
		private readonly Lazy<FenvaRex.Mobile.Core.Actions.Logout.Interfaces.ILogOutAction> _logOutAction;

		public StreamingClientsHolder(IConfigService configService, ICredentialsHolder credentialsHolder, IConnectivityWatcher connectivityWatcher,
			Lazy<FenvaRex.Mobile.Core.Actions.Logout.Interfaces.ILogOutAction> logOutAction)
		{
			_logOutAction = logOutAction;
			_configService = configService;
			_credentialsHolder = credentialsHolder;
			_connectivityWatcher = connectivityWatcher;

			_streamingClients = new Dictionary<StreamingClientType, StreamingClient>();
			// Ties the cached clients to the credentials: any credentials change disposes them.
			_credentialsHolder.CredentialsChanged += CredentialsHolderOnCredentialsChanged;
		}

		private void CredentialsHolderOnCredentialsChanged(object sender, EventArgs e)
		{
			DisposeClients();
		}

		public void DisposeClients()
		{
			// The map is also the lock object, and GetStreamingClient locks the same instance, so
			// disposal and creation cannot interleave.
			lock (_streamingClients)
			{
				foreach (var clientPair in _streamingClients)
				{
					var client = clientPair.Value;
					client.Dispose();
				}

				// Disposed clients stay in the map; this flag makes the next GetStreamingClient
				// clear them before any lookup.
				_clientsDisposed = true;
			}
		}

		/// <summary>
		/// The client for the type, created on first use with the current credentials; after
		/// DisposeClients every type gets a fresh client. G2 streams from the Dralelia URL, DMA
		/// from the DMA API URL of the brand config.
		/// </summary>
		public IStreamingClient GetStreamingClient(StreamingClientType type)
		{
			lock (_streamingClients)
			{
				if (_clientsDisposed)
				{
					_streamingClients.Clear();
					_clientsDisposed = false;
				}

				if (!_streamingClients.TryGetValue(type, out var client))
				{
					// Every type other than DMA uses the Dralelia URL and the G2 adapter set.
					var serverUrl = type == StreamingClientType.DMA
						? _configService[ConfigKeys.Urls.DMAApi]
						: _configService[ConfigKeys.Urls.Dralelia];
					var settings = new StreamingSettings(
						serverUrl,
						_credentialsHolder.CurrentUsername,
						_credentialsHolder.CurrentSessionId,
						type == StreamingClientType.DMA ? DmaAdapterSet : G2AdapterSet);
					var lsClientWrapper = new LSClientWrapper();
					// The same wrapper goes to the client and to the reconnect listener, so
					// reconnecting acts on the connection the client uses.
					client = new StreamingClient(lsClientWrapper, settings, _connectivityWatcher,
						new AutoReconnectConnectionListener(lsClientWrapper, new SessionRefusedConnectionListener(_logOutAction)));
					_streamingClients[type] = client;
				}

				return client;
			}
		}

		/// <summary>
		/// This client is not stored in the map, so neither DisposeClients nor a credentials change
		/// disposes it.
		/// </summary>
		public IStreamingClient CreateClientSubscribedToMarket(int marketId)
		{
			var settings = new StreamingSettings(
				_configService[ConfigKeys.Urls.Dralelia],
				_credentialsHolder.CurrentUsername,
				_credentialsHolder.CurrentSessionId,
				G2AdapterSet);
			// Unlike the cached clients, this one gets no connection listener, so it has no
			// auto-reconnect or session-refused handling.
			var client = new StreamingClient(new LSClientWrapper(), settings, _connectivityWatcher);
			client.Initialize();
			// The price callback ignores every update; only the subscription itself is set up
			// here.
			client.AddSubscription(new PriceLsTableSubscriptionDataFactory().Create(marketId, _ => { }));
			return client;
		}

		private const string G2AdapterSet = "STREAMINGALL";
		private const string DmaAdapterSet = "DMA";

		/// <summary>
		/// Set by DisposeClients and reset by GetStreamingClient, both while holding the lock on
		/// the map.
		/// </summary>
		private bool _clientsDisposed;
	}
}
