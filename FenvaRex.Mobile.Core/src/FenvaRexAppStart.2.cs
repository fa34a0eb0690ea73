/*
 * Picks the first screen when the app starts and wraps any failure on the way. Components are
 * configured first. A test run with both automation and mocked data then goes straight to the
 * launch screen without initialising. Every other run initialises start-up services and then shows
 * one of three screens: the welcome slides, the shell for a logged-in user, or the log-in screen
 * followed by any pending deep link.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.DeepLink.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using DryIoc;
using MvvmCross.Exceptions;
using MvvmCross.ViewModels;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Mobile.Core
{
    public class FenvaRexAppStart : MvxAppStart
    {
        /// <summary>
        /// Container used to resolve the initializer, the user repository and the deep-link handler
        /// at the moment each is needed.
        /// </summary>
        private readonly IResolver _resolver;
        private readonly IWelcomeSlideFactory _welcomeSlideFactory;
        private readonly IConfigService _configService;
        private readonly IFeatureFlagsService _featureFlagsService;

        public FenvaRexAppStart(
            IResolver resolver,
            IMvxApplication application,
            MvvmCross.Navigation.IMvxNavigationService navigationService,
            IWelcomeSlideFactory welcomeSlideFactory,
            IConfigService configService,
            IFeatureFlagsService featureFlagsService
            ) : base(application, navigationService)
        {
            _resolver = resolver;
            _welcomeSlideFactory = welcomeSlideFactory;
            _configService = configService;
            _featureFlagsService = featureFlagsService;
        }

        /// <summary>
        /// All three must hold, and because of short-circuiting the slide factory is only asked
        /// when the setting and the config flag are both true. With both true but no slides, the
        /// result is false and start-up falls through to the user check.
        /// </summary>
        private bool ShouldShowWelcomeScreen => Storage.Settings.ShouldShowWelcomeScreen && _configService.FirstTimeSetUpEnabled && _welcomeSlideFactory.GetSlides().Any();

        protected override async Task NavigateToFirstViewModel(object hint = null)
        {
            try
            {
                // Runs before the mocked-data shortcut, so the HTTP diagnostics switch is set on
                // every path.
                ConfigureComponents();

                if (_configService.AutomationEnabled && _configService.UseOnlyMockedDataEnabled)
                {
                    await NavigationService.Navigate<LaunchViewModel>(InvocationOrigin.App);
                    return;
                }

                var appStartInitializer = _resolver.Resolve<IAppStartInitializer>();
                appStartInitializer.Initialize();

                if (ShouldShowWelcomeScreen)
                {
                    await NavigationService.Navigate<WelcomeViewModel>(InvocationOrigin.App);
                }
                else
                {
                    var userRepository = _resolver.Resolve<Domain.Repositories.Interfaces.IUserRepository>();
                    // No stored user and a stored but unauthenticated user both lead to the log-in
                    // screen.
                    if (userRepository.TryGetUser(out var user) && user.IsAuthenticated)
                    {
                        await NavigationService.Navigate<ShellViewModel>(InvocationOrigin.App);
                    }
                    else
                    {
                        await NavigationService.Navigate<InitialLoginViewModel, LogOutMode>(LogOutMode.None, InvocationOrigin.App);

                        // A link the app was opened with logs in with the session it carries; one that carries none stays on the
                        // log-in screen. The link is handled once.
                        var deeplink = Storage.Settings.PendingDeeplink;
                        // Cleared before the handler runs, so a handler that throws still leaves
                        // no link for a later start.
                        Storage.Settings.PendingDeeplink = string.Empty;
                        await _resolver.Resolve<IDeepLinkHandlerAction>().ExecuteGuarded(deeplink);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from configuring, initialising or navigating is rethrown wrapped
                // with a start-up message.
                throw exception.MvxWrap("Problem Starting app");
            }
        }

        private void ConfigureComponents()
        {
            SOLRIRO.Components.Configuration.RunConfiguration.UseDiagnosticsHandler = _configService.LogHttpCommunication;
        }
    }
}
