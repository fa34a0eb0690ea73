/*
 * The log-in screen's binding contract. Credentials, the remember flag and connectivity are
 * set-only from the view. The dev-options and forgot-password flags and the screen's commands are
 * read-only.
 */
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces
{
    public interface ILoginViewModel
    {
        bool DevOptionsEnabled { get; }

        IMvxAsyncCommand LogInCommand { get; }

        IMvxAsyncCommand ForgottenPasswordTapCommand { get; }

        IMvxAsyncCommand UILibraryTapCommand { get; }

        IMvxAsyncCommand DevOptionsTapCommand { get; }

        IMvxAsyncCommand NavigateToApplyForAccountCommand { get; }

        string Username { set; }

        string Password { set; }

        bool RememberCredentials { set; }

        bool ConnectionAvailable { set; }

        bool IsForgotPasswordVisible { get; }
    }
}
