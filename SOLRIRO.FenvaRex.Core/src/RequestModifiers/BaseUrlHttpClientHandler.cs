/*
 * Rewrites each outgoing request's URI, swapping a fixed placeholder base URL for one read from a
 * provider, then passes it to the inner handler.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace SOLRIRO.FenvaRex.Core.RequestModifiers
{
	public class BaseUrlHttpClientHandler : DelegatingHandler
	{
		public const string DummyBaseUrl = @"http://fenvarex.com";
		private readonly Func<string> _baseUrlProvider;

		public BaseUrlHttpClientHandler(Func<string> baseUrlProvider, HttpMessageHandler messageHandler) : base(messageHandler)
		{
			_baseUrlProvider = baseUrlProvider;
		}

		public void ModifyRequest(HttpRequestMessage request)
		{
			string newUri = request.RequestUri.AbsoluteUri.Replace(DummyBaseUrl, _baseUrlProvider.Invoke());
			request.RequestUri = new Uri(newUri);
		}

		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
			CancellationToken cancellationToken)
		{
			// The provider runs on every send, so a changed base URL applies to later requests.
			ModifyRequest(request);
			return base.SendAsync(request, cancellationToken);
		}
	}
}
