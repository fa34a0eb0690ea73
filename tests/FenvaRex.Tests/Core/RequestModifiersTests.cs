/*
 * Tests two request steps on their own. The base-URL handler puts the configured base in place of
 * the placeholder one and then passes the request to its inner handler. The authentication
 * modifier copies the session id and user name from the credentials into headers.
 */
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.RequestModifiers;

namespace FenvaRex.Tests.Core;

public class RequestModifiersTests
{
    /// <summary>
    /// Keeps the request that reaches it and answers with an empty response, so the test needs no
    /// network.
    /// </summary>
    private class RecordingHandler : HttpMessageHandler
    {
        public HttpRequestMessage Request;

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Request = request;
            return Task.FromResult(new HttpResponseMessage());
        }
    }

    [Fact]
    public async Task BaseUrlHandlerSendsToConfiguredBaseUrl()
    {
        var inner = new RecordingHandler();
        var client = new HttpClient(new BaseUrlHttpClientHandler(() => "http://127.0.0.1:5005", inner));

        // The request is built on DummyBaseUrl; the assertion shows that only the base is
        // replaced, while the path and query are kept.
        await client.GetAsync(BaseUrlHttpClientHandler.DummyBaseUrl + "/tradingapi/v2/session?x=1");

        Assert.Equal("http://127.0.0.1:5005/tradingapi/v2/session?x=1", inner.Request.RequestUri.AbsoluteUri);
    }

    [Fact]
    public async Task AuthenticationModifierAddsSessionHeaders()
    {
        var credentials = new CredentialsHolder();
        credentials.SetCurrentSessionId("session-1");
        credentials.SetCurrentUsername("user-1");

        var request = await new AuthenticationHttpRequestModifier(credentials)
            .ModifyRequest(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/"));

        Assert.Equal("session-1", request.Headers.GetValues("Session").Single());
        Assert.Equal("user-1", request.Headers.GetValues("UserName").Single());
    }
}
