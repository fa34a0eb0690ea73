using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
	/// <summary>
	/// The REST clients read their base URL from the credentials holder at each request, so
	/// updating the holder points every client at the new URLs.
	/// </summary>
	public class ManagedClientFactory : IManagedClientFactory
	{
		private readonly ICredentialsHolder _credentialsHolder;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ManagedClientFactory(ICredentialsHolder credentialsHolder)
		{
			_credentialsHolder = credentialsHolder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateConfiguration(string apiUrl, string tradingUrl, string streamingUrl)
		{
			_credentialsHolder.ApiUrl = apiUrl;
			_credentialsHolder.TradingUrl = tradingUrl;
			_credentialsHolder.StreamingUrl = streamingUrl;
		}
	}
}
