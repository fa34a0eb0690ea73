/*
 * First login screen: shows a disclaimer, a biometrics visibility flag, and commands to go to
 * login, sign up, or log in with biometrics.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;

public interface IInitialLoginViewModel : IViewModelBase
{
    string Disclaimer { get; }
    bool IsBiometricsVisible { get; }
    IMvxAsyncCommand GoToLoginCommand { get; }
    IMvxAsyncCommand SignUpCommand { get; }
    IMvxAsyncCommand BiometricLoginCommand { get; }
}
