/*
 * Toggles developer options through a two-step gesture on the login screen. Shaking with username
 * "shake" and password "me" clears both fields and arms the sequence. Typing "enable"/"dev" and
 * shaking again flips the dev options state, saves it to Settings and shows a confirmation dialog.
 * The PropertyChanged subscription made in the constructor lets EnableDev run again on field
 * edits, and Stop removes it. Both flags live across messages, so the sequence survives any number
 * of unrelated shakes in between.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages.Dev;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using SOLRIRO.Shared.Abstractions.Dev;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Dev;

public class EnableDevOptionOnDeviceShakeMessageObserver : MessageObserver<DeviceShakeMessage>
{
    private const string RequiredUsername = "shake";
    private const string RequiredKeyword = "me";
    
    private const string AfterShakeUsername = "enable";
    private const string AfterShakeKeyword = "dev";
    
    private readonly ILoginViewModel _loginViewModel;
    private readonly IDevOptionsService _devOptionsService;
    private readonly IDialogService _dialogService;
    
    /// <summary>
    /// Set only by the second shake and cleared inside EnableDev, so EnableDev acts once per
    /// completed sequence.
    /// </summary>
    private bool _shakeAfterProvidingPass;
    /// <summary>
    /// Arms the sequence; entering the second credentials without it does nothing.
    /// </summary>
    private bool _shakeStarted;
    
    public EnableDevOptionOnDeviceShakeMessageObserver(
        ILoginViewModel loginViewModel,
        IDevOptionsService devOptionsService,
        IDialogService dialogService) : base(performWhileComposed: false)
    {
        _loginViewModel = loginViewModel.NotNull();
        _devOptionsService = devOptionsService.NotNull();
        _dialogService = dialogService.NotNull();

        // The view model holds a reference to this observer until Stop unsubscribes.
        _loginViewModel.PropertyChanged += LoginViewModelOnPropertyChanged;
    }

    public override void Stop()
    {
        _loginViewModel.PropertyChanged -= LoginViewModelOnPropertyChanged;
        base.Stop();
    }

    #region Overrides of MessageObserver<DeviceShakeMessage>

    protected override Task OnMessageArrived(DeviceShakeMessage messageToHandle)
    {
        if (_loginViewModel.Username == RequiredUsername && _loginViewModel.Password == RequiredKeyword)
        {
            // A repeated shake with the first credentials after arming leaves the fields
            // untouched.
            if (!_shakeStarted)
            {
                _loginViewModel.Username = null;
                _loginViewModel.Password = null;
                _shakeStarted = true;    
            }
        }
        else if (_loginViewModel.Username == AfterShakeUsername && _loginViewModel.Password == AfterShakeKeyword)
        {
            if (!_shakeStarted)
            {
                return Task.CompletedTask;
            }
            
            _shakeAfterProvidingPass = true;
            EnableDev();
        }
        
        return Task.CompletedTask;
    }

    #endregion

    /// <summary>
    /// Typing the second credentials alone never toggles anything.
    /// </summary>
    private void LoginViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Runs on every property change, but EnableDev returns early unless a shake has just set
        // _shakeAfterProvidingPass.
        if (_loginViewModel.Username == AfterShakeUsername && _loginViewModel.Password == AfterShakeKeyword)
        {
            // For editor
            EnableDev();    
        }
    }

    private void EnableDev()
    {
        if (!_shakeAfterProvidingPass)
        {
            return;
        }
        
        // Resetting here means the full two-step sequence is needed again for the next toggle.
        _shakeStarted = false;
        
        _loginViewModel.Username = null;
        _loginViewModel.Password = null;
        
        // A toggle, not a one-way enable: running the sequence while dev options are visible hides
        // them. The same value goes to both Settings and the service so they stay in step.
        var isEnabled = !_devOptionsService.DevOptionsVisible;
        Settings.DevOptionsAreEnabled = isEnabled;
        _devOptionsService.DevOptionsVisible = isEnabled;
        
        _shakeAfterProvidingPass = false;
        
        // Fire-and-forget: the dialog task is discarded, so the handler does not wait for the
        // user.
        _ = _dialogService.ShowDialog(Common.DialogBuilder.Builder
            .AddMessage(_loginViewModel.LocalizationProvider["LoginViewModelDevEnabled"])
            .AddFirstButton(_loginViewModel.LocalizationProvider["Ok"]).Create());
    }
}
