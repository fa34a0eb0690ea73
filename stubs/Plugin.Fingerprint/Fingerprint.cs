// Stand-in for Plugin.Fingerprint: a device without a fingerprint reader (nothing is available, nothing authenticates).
namespace Plugin.Fingerprint.Abstractions
{
    public enum FingerprintAuthenticationResultStatus
    {
        Unknown,
        Succeeded,
        FallbackRequested,
        Failed,
        Canceled,
        TooManyAttempts,
        NotAvailable
    }

    /// <summary>
    /// The kind of biometric reader a device has.
    /// </summary>
    public enum AuthenticationType
    {
        None,
        /// <summary>
        /// Plugin.Fingerprint's enum also has a Face member, which this stub lacks.
        /// </summary>
        Fingerprint
    }

    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }
        public string Reason { get; }
    }

    public class FingerprintAuthenticationResult
    {
        public bool Authenticated => AuthenticationResult == FingerprintAuthenticationResultStatus.Succeeded;
        public FingerprintAuthenticationResultStatus AuthenticationResult { get; set; }
    }

    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);
        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default);
    }
}

namespace Plugin.Fingerprint
{
    using Plugin.Fingerprint.Abstractions;

    public class NoFingerprintReader : IFingerprint
    {
        public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) => Task.FromResult(false);

        public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
            => Task.FromResult(new FingerprintAuthenticationResult { AuthenticationResult = FingerprintAuthenticationResultStatus.NotAvailable });
    }
}
