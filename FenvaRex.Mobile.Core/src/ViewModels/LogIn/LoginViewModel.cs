/*
 * Backs the log-in screen. It holds the typed username and password, a phone number with its
 * country, and the remember flag. It exposes commands for logging in, for the forgotten username
 * and password links, for picking a country, for applying for an account, and for the developer
 * screens. Prepare reads how the user was logged out and the current network state. ViewResume
 * then shows a one-time alert for an inactivity or server-side logout. The connection callbacks
 * keep ConnectionAvailable current. A handler attached in OnAttachEvents and removed in
 * OnDetachEvents re-raises DevOptionsEnabled whenever the dev-options service changes visibility.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;
using MvvmCross.Commands;
using System;
using System.Threading;
using System.Reactive.Linq;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.ModularisationBucket;
using SOLRIRO.Shared.Abstractions.Dev;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Messenger.Observers;
using FenvaRex.Mobile.Core.Messenger.Observers.Dev;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn
{
    [Title("Login")]
    public partial class LoginViewModel : ViewModelBase<LoginViewModelParameter>, ILoginViewModel
    {
        /// <summary>
        /// The semaphore is created in the constructor with one free slot, so at most one holder
        /// can be inside it at a time.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim;
        private readonly ILogInViaBiometricAuthenticationAction _logInViaBiometricAuthenticationAction;
        /// <summary>
        /// The watcher is queried once in Prepare for the starting network state. Later changes are
        /// applied in OnConnectionLost and OnConnectionRestored.
        /// </summary>
        private readonly IConnectivityWatcher _connectivityWatcher;
        private readonly IDevOptionsService _devOptionsService;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _mainThreadAsyncDispatcher;
        private readonly IUserRepository _userRepository;
        private readonly IConfigService _configService;

        private bool _alreadyTriedLogin;
        private bool _isLoginInProgress;
        private bool _connectionAvailable;
        private bool _canTryBiometric;
        /// <summary>
        /// Both the inactivity branch and the server-side-logout branch of ViewResume check this
        /// flag, so at most one of those alerts is shown per view-model instance. It is set only
        /// after the dialog's await returns.
        /// </summary>
        private bool _inactivityAlertHasBeenDisplayed;
        /// <summary>
        /// This is true while one of those alerts is open. It is cleared when the dialog returns
        /// null or its first button.
        /// </summary>
        private bool _inactivityAlertIsVisible;

        private string _username;
        private string _password;
        private LogOutMode _logOutMode;
        /// <summary>
        /// Derived in Prepare from the parameter's force flag and log-out mode.
        /// </summary>
        private bool _shouldRelogin;

        private bool _rememberCredentials;
        /// <summary>
        /// Backing cache for ForgotFormattedText, filled on the first read.
        /// </summary>
        private FormattedText _forgotFormattedText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoginViewModel(ILogInViaBiometricAuthenticationAction logInViaBiometricAuthenticationAction,
            ILogInCommandBuilder logInCommandBuilder,
            IConnectivityWatcher connectivityWatcher,
            IDevOptionsService devOptionsService,
            INavigateToApplyForAccountCommandBuilder navigateToApplyForAccountCommandBuilder,
            IForgottenPasswordTapCommand forgottenPasswordTapCommand,
            FenvaRex.Mobile.Core.Commands.Login.Interfaces.IForgottenUsernameTapCommand forgottenUsernameTapCommand,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
            IApplicationInfoProvider applicationInfoProvider,
            IUserRepository userRepository,
            IConfigService configService)
        {
            _logInViaBiometricAuthenticationAction = logInViaBiometricAuthenticationAction;
            _connectivityWatcher = connectivityWatcher;
            _devOptionsService = devOptionsService;
            _dialogService = dialogService;
            _mainThreadAsyncDispatcher = mainThreadAsyncDispatcher;
            _userRepository = userRepository;
            _configService = configService;

            // The command reads the typed credentials from this view model, so it is its data context.
            (logInCommandBuilder as ExecutionContextInfrastructure.Interfaces.IExecutionContextHolder)?.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            // The command is built only after the data context is attached above. The `as` cast
            // and the `?.` calls turn the attach into a no-op for a builder that is not an
            // execution-context holder or that has no context.
            LogInCommand = logInCommandBuilder.BuildCommand();
            NavigateToApplyForAccountCommand = navigateToApplyForAccountCommandBuilder.BuildCommand();
            ForgottenPasswordTapCommand = forgottenPasswordTapCommand.BuildCommand();
            ForgottenUsernameTapCommand = forgottenUsernameTapCommand.BuildCommand();
            // The phone number's country is picked from the region's countries list.
            OpenCountriesTapCommand = new MvxAsyncCommand(async () =>
            {
                // The picker opens on the currently chosen country, and the command awaits its
                // typed result.
                var picked = await NavigationService.Navigate<CountriesViewModel, ICountriesViewModelParameter, ICountriesViewModelResult>(new CountriesViewModelParameter(PhoneNumberPO.CountryInfoPO));
                // A null result, or a result with no CountryInfoPO, leaves the current country
                // unchanged.
                if (picked?.CountryInfoPO != null) PhoneNumberPO.CountryInfoPO = picked.CountryInfoPO;
            });
            // Both developer commands are plain navigations with no parameter and no result.
            UILibraryTapCommand = new MvxAsyncCommand(() => NavigationService.Navigate<UILibrary.Root.UILibraryViewModel>());
            DevOptionsTapCommand = new MvxAsyncCommand(() => NavigationService.Navigate<Dev.DevOptionsViewModel>());

            _inactivityAlertIsVisible = false;
            _inactivityAlertHasBeenDisplayed = false;
            _alreadyTriedLogin = false;
            _canTryBiometric = true;
            _semaphoreSlim = new SemaphoreSlim(1);
            // The log-in screen's own observer: a shake with the dev credentials typed switches the developer options.
            this.SubscribeAllMessenger(this, new IMessageObserver[] { new EnableDevOptionOnDeviceShakeMessageObserver(this, devOptionsService, dialogService) });
            // Read once at construction. Version has no setter and never raises a change.
            Version = applicationInfoProvider.VersionString;
        }

        /// <summary>
        /// Nothing is stored here: each get asks the service. OnDevOptionsVisibilityChanged raises
        /// the change so that bindings read the property again.
        /// </summary>
        public bool DevOptionsEnabled { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _devOptionsService.DevOptionsVisible; 
        }

        public string Version { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// SetProperty stores the value and handles change notification.
        /// </summary>
        public bool RememberCredentials { [MethodImpl(MethodImplOptions.NoInlining)] get => _rememberCredentials; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _rememberCredentials, value); }

        public IMvxAsyncCommand LogInCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IMvxAsyncCommand ForgottenPasswordTapCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Built in the constructor from the injected command. The username hyperlink in
        /// ForgotFormattedText executes it.
        /// </summary>
        public IMvxAsyncCommand ForgottenUsernameTapCommand { get; }

        public IMvxAsyncCommand OpenCountriesTapCommand { get; }

        /// <summary>
        /// Created per view-model instance. OpenCountriesTapCommand reads and replaces its
        /// CountryInfoPO.
        /// </summary>
        public PresentationObjects.Login.Interfaces.IPhoneNumberPO PhoneNumberPO { get; } = new PresentationObjects.Login.PhoneNumberPO();

        public IMvxAsyncCommand UILibraryTapCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IMvxAsyncCommand DevOptionsTapCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IMvxAsyncCommand NavigateToApplyForAccountCommand { [MethodImpl(MethodImplOptions.NoInlining)]  get; }

        /// <summary>
        /// ILoginViewModel exposes only the setter, so the view writes the typed text. SetProperty
        /// notifies only when the value actually changes.
        /// </summary>
        public string Username { [MethodImpl(MethodImplOptions.NoInlining)] get => _username; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _username, value); }

        public string Password { [MethodImpl(MethodImplOptions.NoInlining)] get => _password; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _password, value); }

        /// <summary>
        /// The connection callbacks below change this through the setter, so bindings are notified.
        /// Prepare writes the field directly instead.
        /// </summary>
        public bool ConnectionAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => _connectionAvailable; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _connectionAvailable, value); }

        /// <summary>
        /// Read from _configService on each get.
        /// </summary>
        public bool IsForgotPasswordVisible { [MethodImpl(MethodImplOptions.NoInlining)] get => _configService.Current.TryGetValue("EnableForgotPassword", out var value) && bool.Parse(value); }

        /// <summary>
        /// The forgotten username-or-password link's visibility, under the name the heads bind.
        /// </summary>
        public bool ForgotPasswordVisible => IsForgotPasswordVisible;

        /// <summary>
        /// The forgotten username-or-password line the heads show: its username and password links run the forgotten
        /// username and forgotten password commands.
        /// </summary>
        public FormattedText ForgotFormattedText => _forgotFormattedText ??= new FormattedText(
            StyledTextFactory.Create(LocalizationProvider["LoginForgotYour"], LabelStyle.LoginForgotText),
            StyledTextFactory.CreateHyperlink(LocalizationProvider["LoginForgotUsername"], LabelStyle.LoginForgotLink, () => ForgottenUsernameTapCommand.Execute()),
            StyledTextFactory.Create(LocalizationProvider["LoginForgotOr"], LabelStyle.LoginForgotText),
            StyledTextFactory.CreateHyperlink(LocalizationProvider["LoginForgotPassword"], LabelStyle.LoginForgotLink, () => ForgottenPasswordTapCommand.Execute()));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Prepare(LoginViewModelParameter parameter)
        {
            // Prepare needs a non-null parameter, because its properties are read directly after
            // this call.
            base.Prepare(parameter);

            _logOutMode = parameter.LogOutMode;
            // This is true for a forced relogin, or for the Inactivity, NotLoggedIn and
            // ServerSideLogout modes. For example, Inactivity with forceRelogin false gives true.
            // Any mode outside those three with forceRelogin false gives false. Any mode with
            // forceRelogin true gives true.
            _shouldRelogin = parameter.ForceRelogin || _logOutMode == LogOutMode.Inactivity || _logOutMode == LogOutMode.NotLoggedIn || _logOutMode == LogOutMode.ServerSideLogout;
            // Only Internet access counts as available. The value is written to the field, so no
            // change notification is raised here.
            _connectionAvailable = _connectivityWatcher.CurrentNetworkAccess == NetworkAccess.Internet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnConnectionLost()
        {
            base.OnConnectionLost();
            // The base handler runs first. The setter then notifies bindings that the connection
            // is gone.
            ConnectionAvailable = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnConnectionRestored()
        {
            base.OnConnectionRestored();
            ConnectionAvailable = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override async void ViewResume()
        {
            base.ViewResume();

            // An alert is shown only for the Inactivity and ServerSideLogout modes, and only once
            // per instance. Because the method is async void, it returns to its caller at the
            // first await, while the dialog is still open.
            if (_logOutMode == LogOutMode.Inactivity && !_inactivityAlertHasBeenDisplayed)
            {
                _inactivityAlertIsVisible = true;
                // This is a single-button dialog whose title, message and button text come from
                // LocalizationProvider by key.
                var dialogResult = await _dialogService.ShowDialog(DialogBuilder.Builder
                     .AddTitle(LocalizationProvider["LoginScreenTimeoutAlertTitleText"])
                     .AddMessage(LocalizationProvider["LoginScreenTimeoutAlertMessageText"])
                     .AddFirstButton(LocalizationProvider["LoginScreenTimeoutAlertOkButtonText"]).Create());

                // A null result is handled like the first button, and both clear the visible flag.
                // Any other option leaves _inactivityAlertIsVisible true.
                if (dialogResult == null || dialogResult.Option == DialogOption.First)
                {
                    _inactivityAlertIsVisible = false;
                }
                // The flag is set whatever the dialog returned, so the alert does not come back on
                // a later resume.
                _inactivityAlertHasBeenDisplayed = true;
            }
            else if (_logOutMode == LogOutMode.ServerSideLogout && !_inactivityAlertHasBeenDisplayed)
            {
                // Same flow as above, with the server-logout texts. It shares the displayed flag
                // with the inactivity alert.
                _inactivityAlertIsVisible = true;
                var dialogResult = await _dialogService.ShowDialog(DialogBuilder.Builder
                     .AddTitle(LocalizationProvider["LoginScreenLogoutAlertTitleText"])
                     .AddMessage(LocalizationProvider["LoginScreenLogoutAlertMessageText"])
                     .AddFirstButton(LocalizationProvider["LoginScreenLogoutAlertOkButtonText"]).Create());

                if (dialogResult == null || dialogResult.Option == DialogOption.First)
                {
                    _inactivityAlertIsVisible = false;
                }
                _inactivityAlertHasBeenDisplayed = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            // Each attach adds one handler, and OnDetachEvents removes one. The two must stay
            // paired, or each visibility change would raise DevOptionsEnabled more than once.
            _devOptionsService.DevOptionsVisibilityChanged += OnDevOptionsVisibilityChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachEvents()
        {
            // The handler is removed before base.OnDetachEvents, mirroring the attach order.
            _devOptionsService.DevOptionsVisibilityChanged -= OnDevOptionsVisibilityChanged;

            base.OnDetachEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDevOptionsVisibilityChanged(object sender, bool e)
        {
            // The bool payload is ignored. Bindings read the new value from the service through
            // DevOptionsEnabled.
            RaisePropertyChanged(nameof(DevOptionsEnabled));
        }
    }
}
