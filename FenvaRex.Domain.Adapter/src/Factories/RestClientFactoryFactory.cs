using System.Net.Http;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
	/// <summary>
	/// All five dependencies come in through the constructor. None of them has a default, so the
	/// caller supplies every one.
	/// </summary>
	public class RestClientFactoryFactory : IRestClientFactoryFactory
	{
		#region Fields

		/// <summary>
		/// These fields are readonly, so only the constructor can set them. After construction they
		/// never change.
		/// </summary>
		private readonly IHttpClientHandlerFactoryFactory _httpClientHandlerFactoryFactory;
		private readonly ICredentialsHolder _credentialsHolder;
		private readonly IMockApiAndLsService _mockApiAndLsService;
		private readonly IConnectivityWatcher _connectivityWatcher;
		private readonly IPlatformClientHandlerProvider _platformClientHandlerProvider;

		#endregion

		#region Constructors

		/// <summary>
		///    Initializes a new instance of the <see cref="RestClientFactoryFactory"/> class.
		/// </summary>
		/// <param name="httpClientHandlerFactoryFactory"></param>
		/// <param name="credentialsHolder"></param>
		/// <param name="mockApiAndLsService"></param>
		/// <param name="connectivityWatcher">told when a request cannot reach the server</param>
		/// <param name="platformClientHandlerProvider">the platform's handler that sends the requests</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RestClientFactoryFactory(IHttpClientHandlerFactoryFactory httpClientHandlerFactoryFactory,
			ICredentialsHolder credentialsHolder,
			IMockApiAndLsService mockApiAndLsService,
			IConnectivityWatcher connectivityWatcher,
			IPlatformClientHandlerProvider platformClientHandlerProvider)
		{
			_httpClientHandlerFactoryFactory = httpClientHandlerFactoryFactory;
			_credentialsHolder = credentialsHolder;
			_mockApiAndLsService = mockApiAndLsService;
			_connectivityWatcher = connectivityWatcher;
			_platformClientHandlerProvider = platformClientHandlerProvider;
		}

		#endregion

		#region IRestClientFactoryFactory

		/// <summary>
		/// The clients of the factory send through the modifiers, then to the API URL held by the
		/// credentials holder (read at each request), reporting unreachable servers to the
		/// connectivity watcher, over the platform handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRestClientFactory Create(params IHttpRequestModifier[] modifiers)
		{
			var handler = new HttpRequestModifiersHandler(modifiers,
				new BaseUrlHttpClientHandler(() => _credentialsHolder.ApiUrl,
					new ConnectionWatchingHttpClientHandler(_connectivityWatcher, _platformClientHandlerProvider.Handler)));
			return new RestClientFactory(handler);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IManagedClientFactory CreateManagedClientFactory()
		{
			return new ManagedClientFactory(_credentialsHolder);
		}

		#endregion
	}
}
