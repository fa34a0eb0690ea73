namespace FenvaRex.Mobile.Core.Enums.Biometric
{
    /// <summary>
    /// The outcome of a biometric authentication attempt.
    /// </summary>
    public enum BiometricAuthenticationState
    {
        Success,
        Failed,
        Cancelled,
        Fallback,
        TooManyAttempts,
        NotAvailable,
        NotSupported,
        NoDeviceSecurity,
        LowAndroidVersion,
        TouchChange
    }
}
