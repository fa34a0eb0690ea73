using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
	/// <summary>
	/// All three dependencies come in through the constructor. None of them has a default, so the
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

		#endregion

		#region Constructors

		/// <summary>
		///    Initializes a new instance of the <see cref="RestClientFactoryFactory"/> class.
		/// </summary>
		/// <param name="httpClientHandlerFactoryFactory"></param>
		/// <param name="credentialsHolder"></param>
		/// <param name="mockApiAndLsService"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RestClientFactoryFactory(IHttpClientHandlerFactoryFactory httpClientHandlerFactoryFactory,
			ICredentialsHolder credentialsHolder,
			IMockApiAndLsService mockApiAndLsService)
		{
		}

		#endregion
	}
}
