/*
 * Device biometric login: an awaitable support check alongside a synchronous IsSupported flag, an
 * authentication that reports a BiometricAuthenticationState, and calls that enable or disable the
 * feature.
 */
using FenvaRex.Mobile.Core.Enums.Biometric;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IBiometricAuthenticationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> IsBiometricAuthenticationSupported();

        /// <summary>
        /// Whether the device has a biometric reader (IsBiometricAuthenticationSupported, awaited).
        /// </summary>
        bool IsSupported { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<BiometricAuthenticationState> AuthenticateIfEnabled();

        /// <summary>
        /// Returns a plain Task, so no outcome of the attempt reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task TryEnableBiometricAuthentication();

        /// <summary>
        /// Synchronous, unlike the enabling call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DisableBiometricAuthentication();
    }
}
