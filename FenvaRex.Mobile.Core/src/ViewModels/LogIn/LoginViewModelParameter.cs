/*
 * An immutable navigation parameter for the log-in screen. It carries the log-out mode that led
 * there and whether a relogin is forced, and LoginViewModel.Prepare reads both.
 */
using FenvaRex.Mobile.Core.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn
{
    public class LoginViewModelParameter
    {
        private readonly LogOutMode _logOutMode;
        private readonly bool _forceRelogin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginViewModelParameter(LogOutMode mode, bool forceRelogin = false)
        {
            _logOutMode = mode;
            // forceRelogin defaults to false when omitted. Prepare still derives a relogin for the
            // Inactivity, NotLoggedIn and ServerSideLogout modes.
            _forceRelogin = forceRelogin;
        }

        public LogOutMode LogOutMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _logOutMode;
        }

        public bool ForceRelogin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _forceRelogin;
        }
    }
}
