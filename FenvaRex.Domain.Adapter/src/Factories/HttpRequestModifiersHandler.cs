using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
	/// <summary>
	/// Runs every request through the modifiers in order and sends the message the last one returns.
	/// </summary>
	public class HttpRequestModifiersHandler : DelegatingHandler
	{
		private readonly IHttpRequestModifier[] _modifiers;

		public HttpRequestModifiersHandler(IHttpRequestModifier[] modifiers, HttpMessageHandler innerHandler) : base(innerHandler)
		{
			_modifiers = modifiers ?? new IHttpRequestModifier[0];
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			foreach (var modifier in _modifiers)
			{
				request = await modifier.ModifyRequest(request).ConfigureAwait(false);
			}

			return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
		}
	}
}
