/*
 * Checks that a REST client made by the factory sends its log-on request to the API URL held on
 * the credentials, with the session, user name and device headers, and reads the session back from
 * the reply. The fake Platform is passed to the factory as its platform handler provider, and the
 * assertions show the request reaching its SendAsync. The same credentials object goes to both the
 * factory and the authentication modifier, so the values set on it before the call are the ones
 * the headers carry.
 */
using System.Net;
using System.Text;
using FenvaRex.Domain.Adapter.Factories;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Events;
using SOLRIRO.FenvaRex.Core.DTO.Request;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.RequestModifiers;

namespace FenvaRex.Tests.Adapter;

public class RestClientFactoryTests
{
    /// <summary>
    /// Acts as both the message handler and its provider, because Handler returns the object
    /// itself; it keeps the request it was sent and answers 200 with a JSON body whose Session is
    /// "s-2".
    /// </summary>
    private class Platform : HttpMessageHandler, IPlatformClientHandlerProvider
    {
        /// <summary>
        /// Overwritten on each send, so it holds only the latest request.
        /// </summary>
        public HttpRequestMessage Request;
        public HttpMessageHandler Handler => this;

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Request = request;
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent("{\"Session\":\"s-2\"}", Encoding.UTF8, "application/json")
            });
        }
    }

    /// <summary>
    /// A connectivity watcher that does nothing: default network access, no restriction, and its
    /// event is never raised.
    /// </summary>
    private class Watcher : IConnectivityWatcher
    {
        public void StartWatching() { }
        public void StopWatching() { }
        public Task RefreshNetworkState() => Task.CompletedTask;
        public NetworkAccess CurrentNetworkAccess => default;
        public bool IsInternetRestricted => false;
        public event EventHandler<ConnectivityStatusChangedEventArgs> ConnectivityChanged;
    }

    [Fact]
    public async Task ClientSendsSessionHeadersToConfiguredApiUrl()
    {
        var credentials = new CredentialsHolder { ApiUrl = "http://127.0.0.1:5005" };
        credentials.SetCurrentSessionId("s-1");
        credentials.SetCurrentUsername("user-1");
        var platform = new Platform();
        var factory = new RestClientFactoryFactory(null, credentials, null, new Watcher(), platform);

        var response = await factory.Create(new DeviceIdRequestModifier("device-1"), new AuthenticationHttpRequestModifier(credentials))
            .CreateForAuthenticationService().LogOn(new ApiLogOnRequestDTO { UserName = "user-1", Password = "p" });

        // The scheme, host and port come from credentials.ApiUrl, so changing ApiUrl above changes
        // this expected URL.
        Assert.Equal("http://127.0.0.1:5005/tradingapi/v2/session", platform.Request.RequestUri.AbsoluteUri);
        // The header carries "s-1", the id set before the call, not the "s-2" that the reply
        // returns.
        Assert.Equal("s-1", platform.Request.Headers.GetValues("Session").Single());
        Assert.Equal("user-1", platform.Request.Headers.GetValues("UserName").Single());
        Assert.Equal("device-1", platform.Request.Headers.GetValues("Client-MachineName").Single());
        Assert.Equal("s-2", response.Session);
    }
}
