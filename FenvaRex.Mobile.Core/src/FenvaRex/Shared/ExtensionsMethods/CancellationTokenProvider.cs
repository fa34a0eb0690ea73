using System.Threading;

namespace FenvaRex.Shared.ExtensionsMethods
{
    /// <summary>
    /// Tokens that work across the app is cancelled with.
    /// </summary>
    public static class CancellationTokenProvider
    {
        public static CancellationTokenSource LogoutCancellationToken { get; } = new CancellationTokenSource();
    }
}
