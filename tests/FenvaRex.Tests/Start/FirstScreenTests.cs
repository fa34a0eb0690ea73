using DryIoc;
using FenvaRex.Host;
using FenvaRex.Mobile.Core;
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
    /// <summary>With first-time set-up on and slides there, welcome comes first even for a signed-in user, and its account and log-in buttons lead on; with it off, the signed-in user gets the shell.</summary>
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

            await Start(setUpOn).StartAsync();
            var welcome = Assert.IsType<WelcomeViewModel>(view.Current);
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

    /// <summary>The container builds the tooltips set-up step; skipping hides the tooltips and answers false, enabling shows them again and answers true.</summary>
    [Fact]
    public async Task TooltipsSetUpStepSkipsOrEnablesTheTooltips()
    {
        HostStart.Start(new ConsoleView(TextWriter.Null));
        var storage = Mvx.IoCProvider.Resolve<IStorage>();
        async Task<bool> Answer(Func<PlatformTooltipsSetUpViewModel, MvvmCross.Commands.IMvxAsyncCommand> command)
        {
            var step = (PlatformTooltipsSetUpViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PlatformTooltipsSetUpViewModel));
            var answer = new TaskCompletionSource<bool>();
            step.Prepare(answer);
            await command(step).ExecuteAsync();
            return await answer.Task;
        }

        Assert.False(await Answer(s => s.SkipForNowCommand));
        Assert.True(storage.GetValueOrDefault<bool>("SpotlightsHidden"));
        Assert.True(await Answer(s => s.EnableCommand));
        Assert.False(storage.GetValueOrDefault<bool>("SpotlightsHidden"));
    }
}
