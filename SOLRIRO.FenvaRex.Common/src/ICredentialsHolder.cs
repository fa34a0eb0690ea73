using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common
{
    /// <summary>
    /// Write side of the credentials holder; readers depend on the narrower read-only interface.
    /// </summary>
    public interface ICredentialsHolder : ICredentialsHolderReadOnly
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCurrentSessionId(string sessionId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCurrentUsername(string username);

        /// <summary>
        /// Raising is left to callers, so setting a value alone need not notify.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void RaiseCredentialsChanged();

        string CurrentPassword { get; set; }

        string CurrentPasskey { get; set; }

        /// <summary>
        /// Base URLs of the REST API, the trading API and the streaming server.
        /// </summary>
        string ApiUrl { get; set; }

        string TradingUrl { get; set; }

        string StreamingUrl { get; set; }
    }
}
