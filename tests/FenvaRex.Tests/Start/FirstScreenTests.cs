using DryIoc;
using FenvaRex.Host;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Orchestrators;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Config.BrandRegionalSlides;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome;
using FenvaRex.Mobile.Core.PresentationObjects.Welcome.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using SOLRIRO.Shared.Abstractions.Services;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Tests.Start;

/// <summary>The app start's first-screen choice and the screens it leads to, through the host's start and container.</summary>
public class FirstScreenTests
{
    /// <summary>With first-time set-up on and slides there, welcome comes first (once) even for a signed-in user, and its account and log-in buttons lead on; with it off, the signed-in user gets the shell.</summary>
    [Fact]
    public async Task WelcomeComesFirstWhenSetUpIsOnAndThereAreSlidesElseTheShellForASignedInUser()
    {
        var (server, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
            var config = Mvx.IoCProvider.Resolve<IConfigService>();
            var setUpOn = Fake<IConfigService>.Of((m, a) => m.Name == "get_FirstTimeSetUpEnabled" ? true : m.Invoke(config, a));
            var slide = new WelcomeSlidePO(new RegionalSlide { Title = "Trade" });
            var slides = Fake<IWelcomeSlideFactory>.Of((_, _) => new List<IWelcomeSlidePO> { slide });
            Mvx.IoCProvider.RegisterSingleton(slides);
            FenvaRexAppStart Start(IConfigService c) => new(Mvx.IoCProvider.Resolve<IResolver>(), Mvx.IoCProvider.Resolve<MvvmCross.ViewModels.IMvxApplication>(),
                Mvx.IoCProvider.Resolve<IMvxNavigationService>(), slides, c, Mvx.IoCProvider.Resolve<IFeatureFlagsService>());

            FenvaRex.Mobile.Core.Storage.Settings.ShouldShowWelcomeScreen = true;
            await Start(setUpOn).StartAsync();
            var welcome = Assert.IsType<WelcomeViewModel>(view.Current);
            // Once seen, the welcome is not shown at the next starts.
            Assert.False(FenvaRex.Mobile.Core.Storage.Settings.ShouldShowWelcomeScreen);
            Assert.Same(slide, Assert.Single(welcome.Slides));
            await welcome.NavigateToCreateAnAccount.ExecuteAsync();
            Assert.IsType<AccountOptionsViewModel>(view.Current);
            await welcome.NavigateToLoginViewModelCommand.ExecuteAsync();
            Assert.IsType<LoginViewModel>(view.Current);

            await Start(config).StartAsync();
            Assert.IsType<ShellViewModel>(view.Current);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>First-time set-up on: its tooltips step (container-built, with the tooltip command builders) shows; skipping hides the tooltips (the settings offer to show them) and ends the set-up, enabling on a second run shows them again.</summary>
    [Fact]
    public async Task TooltipsSetUpStepSkipsOrEnablesTheTooltipsAndEndsTheSetUp()
    {
        var (server, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
            var config = Mvx.IoCProvider.Resolve<IConfigService>();
            Mvx.IoCProvider.RegisterSingleton(Fake<IConfigService>.Of((m, a) => m.Name == "get_FirstTimeSetUpEnabled" ? true : m.Invoke(config, a)));
            var setUp = (IFirstTimeSetUpOrchestrator)Mvx.IoCProvider.IoCConstruct(typeof(FirstTimeSetUpOrchestrator));
            Mvx.IoCProvider.RegisterSingleton(setUp);
            async Task<bool> TooltipsHiddenAfter(Func<PlatformTooltipsSetUpViewModel, MvvmCross.Commands.IMvxAsyncCommand> answer)
            {
                FenvaRex.Mobile.Core.Storage.Settings.IsFirstTimeLogIn = true;
                var started = setUp.Start();
                await answer(Assert.IsType<PlatformTooltipsSetUpViewModel>(view.Current)).ExecuteAsync();
                Assert.True(started.IsCompletedSuccessfully);
                // The settings' watchlist-tips row offers to show the tips while they are hidden.
                var settings = await MobileCore.AppSettings.SettingsTests.OpenSettingsFromTheAccountTabAsync(view);
                var tips = settings.SectionItems.SelectMany(section => section.MenuItems).OfType<FenvaRex.Mobile.Core.PresentationObjects.Menu.MenuItemPO>()
                    .Single(item => item.Tag?.EndsWith("_WATCHLIST_TOOLTIPS") == true);
                await settings.CloseCommand.ExecuteAsync();
                return tips.Text == "Show watchlist tips";
            }

            Assert.True(await TooltipsHiddenAfter(step => step.SkipForNowCommand));
            Assert.False(await TooltipsHiddenAfter(step => step.EnableCommand));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}

/// <summary>The tests' device has had its first log-in and seen the welcome, whatever the settings file under the data folder holds;
/// the tests of those screens set them back.</summary>
internal static class SeenDevice
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initialize()
    {
        _ = new FenvaRex.Mobile.Core.Storage.Settings(new SOLRIRO.Shared.Infrastructure.Storage.Storage());
        FenvaRex.Mobile.Core.Storage.Settings.IsFirstTimeLogIn = false;
        FenvaRex.Mobile.Core.Storage.Settings.ShouldShowWelcomeScreen = false;
    }
}
