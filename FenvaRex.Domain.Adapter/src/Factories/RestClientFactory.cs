using System.Net.Http;
using System.Runtime.CompilerServices;
using Refit;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
	/// <summary>
	/// Builds the Refit clients of the REST endpoints over one HttpClient. Routes are relative to
	/// the dummy base address, which the base URL handler replaces with the configured API URL.
	/// </summary>
	public class RestClientFactory : IRestClientFactory
	{
		#region Fields

		private readonly HttpClient _httpClient;
		private readonly RefitSettings _refitSettings;

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RestClientFactory(HttpMessageHandler handler)
		{
			_httpClient = new HttpClient(handler, false) { BaseAddress = new Uri(BaseUrlHttpClientHandler.DummyBaseUrl) };
			_refitSettings = new RefitSettings(new NewtonsoftJsonContentSerializer());
		}

		#endregion

		#region IRestClientFactory

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IAuthenticationService CreateForAuthenticationService()
		{
			return Create<IAuthenticationService>();
		}

		#endregion

		/// <summary>
		/// A client of any endpoint interface (IMarketEndpoint, ITradesAndOrdersEndpoint...).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T Create<T>()
		{
			return RestService.For<T>(_httpClient, _refitSettings);
		}
	}
}
