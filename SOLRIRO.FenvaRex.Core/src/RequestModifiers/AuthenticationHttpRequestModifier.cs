/*
 * Adds the credentials holder's current session id and user name to an outgoing request as the
 * Session and UserName headers, then hands back the same request in a completed task.
 */
using System.Net.Http;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;

namespace SOLRIRO.FenvaRex.Core.RequestModifiers
{
    public partial class AuthenticationHttpRequestModifier : IHttpRequestModifier
    {
        public const string SessionKey = "Session";
        public const string UserNameKey = "UserName";
        private readonly ICredentialsHolder _credentialsHolder;

        public AuthenticationHttpRequestModifier(ICredentialsHolder credentialsHolder)
        {
            _credentialsHolder = credentialsHolder;
        }

        /// <summary>
        /// The holder is read on every call, so the headers carry whatever credentials are current
        /// at that moment.
        /// </summary>
        public Task<HttpRequestMessage> ModifyRequest(HttpRequestMessage request)
        {
            request.Headers.Add(SessionKey, _credentialsHolder.CurrentSessionId);
            request.Headers.Add(UserNameKey, _credentialsHolder.CurrentUsername);
            return Task.FromResult(request);
        }
    }
}
