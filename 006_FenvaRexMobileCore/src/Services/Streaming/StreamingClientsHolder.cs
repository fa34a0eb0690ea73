using System;
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia;

namespace FenvaRex.Mobile.Core.Services.Streaming
{
	/// <summary>
	/// Holds one streaming client per client type and disposes them all when credentials change.
	/// </summary>
	public class StreamingClientsHolder : IStreamingClientsHolder
	{
		private readonly IDictionary<StreamingClientType, StreamingClient> _streamingClients;
		private readonly IConfigService _configService;
		private readonly ICredentialsHolder _credentialsHolder;
		private readonly IConnectivityWatcher _connectivityWatcher;

		public StreamingClientsHolder(IConfigService configService, ICredentialsHolder credentialsHolder, IConnectivityWatcher connectivityWatcher)
		{
			_configService = configService;
			_credentialsHolder = credentialsHolder;
			_connectivityWatcher = connectivityWatcher;

			_streamingClients = new Dictionary<StreamingClientType, StreamingClient>();
			// Clients are bound to the old credentials, so any credential change disposes every
			// client.
			_credentialsHolder.CredentialsChanged += CredentialsHolderOnCredentialsChanged;
		}

		private void CredentialsHolderOnCredentialsChanged(object sender, EventArgs e)
		{
			DisposeClients();
		}

		/// <summary>
		/// Disposes the clients but leaves them in the dictionary, so entries still point to
		/// disposed clients until they are replaced.
		/// </summary>
		public void DisposeClients()
		{
			foreach (var clientPair in _streamingClients)
			{
				var client = clientPair.Value;
				client.Dispose();
			}
		}
	}
}
