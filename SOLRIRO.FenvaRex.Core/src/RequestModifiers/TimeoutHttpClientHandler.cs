/*
 * Wraps another HTTP handler so that each request gets its own timeout, which is combined with the
 * per-call token and two tokens set on the handler. When the combined token cancels the send, the
 * handler checks who asked for it. If the caller or either set token did, it rethrows a
 * cancellation. Otherwise it logs the failure and throws a TimeoutException.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace SOLRIRO.FenvaRex.Core.RequestModifiers
{
    public class TimeoutHttpClientHandler : DelegatingHandler
    {
        private readonly TimeSpan _timeout;
        private CancellationToken _internalCancellationToken;
        private CancellationToken _externalCancellationToken;

        public TimeoutHttpClientHandler(TimeSpan timeout, HttpMessageHandler messageHandler) : base(messageHandler)
        {
            _timeout = timeout;
        }

        public TimeSpan Timeout => _timeout;

        /// <summary>
        /// These setters are write-only, and SendAsync reads their fields on every call. Tokens
        /// left unset stay at their default value, which never cancels.
        /// </summary>
        public CancellationToken InternalCancellationToken { set => _internalCancellationToken = value; }
        public CancellationToken ExternalCancellationToken { set => _externalCancellationToken = value; }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                // A new timeout source is created for each send, so every request gets the full
                // timeout. It is disposed once the response or the exception arrives.
                using (var timeoutCts = new CancellationTokenSource(_timeout))
                using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _internalCancellationToken, _externalCancellationToken, timeoutCts.Token))
                {
                    return await base.SendAsync(request, linkedCts.Token).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException e)
            {
                // Caller-side cancellation is checked first, so it wins even if the timeout also
                // fired.
                if (cancellationToken.IsCancellationRequested || _internalCancellationToken.IsCancellationRequested || _externalCancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(e.Message, e);
                }

                // With a 30-second timeout, the message reads "Request timed at 30 seconds."
                // followed by the URI and the method.
                var msg = $"Request timed at {Timeout.TotalSeconds} seconds. {request.RequestUri} [{request.Method}]";
                var exception = new TimeoutException(msg, e);
                Log.Error(msg, exception);
                throw exception;
            }
        }
    }
}
