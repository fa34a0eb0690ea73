using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.MobileCore.ViewModels;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Services;

namespace FenvaRex.Tests.MobileCore;

/// <summary>Core services on the app's paths, through the host's start and container against the stand-in server.</summary>
public class CoreServicesAuditTests
{
    /// <summary>At the first log-in the log-in waits on the container's set-up orchestrator (the brand has set-up on); the tooltips step's Skip moves that
    /// same set-up on, so the log-in ends on the shell, and the set-up is remembered as done.</summary>
    [Fact]
    public async Task LogInWithFirstTimeSetUpEndsOnTheShellOnceTheTooltipsStepIsSkipped()
    {
        var (app, url, _) = await StreamingTests.StartServerAsync();
        try
        {
            HostStart.Start(new ConsoleView(TextWriter.Null));
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            FenvaRex.Mobile.Core.Storage.Settings.IsFirstTimeLogIn = true;
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();

            var logIn = Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default);
            for (var i = 0; i < 100 && view.Current is not PlatformTooltipsSetUpViewModel; i++) await Task.Delay(50);
            await Assert.IsType<PlatformTooltipsSetUpViewModel>(view.Current).SkipForNowCommand.ExecuteAsync();

            Assert.Same(logIn, await Task.WhenAny(logIn, Task.Delay(5000)));
            Assert.IsType<ShellViewModel>(view.Current);
            Assert.False(FenvaRex.Mobile.Core.Storage.Settings.IsFirstTimeLogIn);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>After log-in the rates loop publishes the server's FX rates; the conversion repository the calculators take from the container converts with those same rates.</summary>
    [Fact]
    public async Task RatesPublishedAfterLogInAreTheOnesTheConversionRepositoryConvertsWith()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var published = new TaskCompletionSource<IList<IFxConversionRate>>();
            using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<FxCurrencyRatesCalculatedMessage>(m => { if (m.Rates?.Count > 0) published.TrySetResult(m.Rates); });
            var rate = (await published.Task.WaitAsync(TimeSpan.FromSeconds(15)))[0];

            Assert.Equal(rate.Offer, Mvx.IoCProvider.Resolve<IFxConversionRepository>().Find(rate.FromCurrencyId, rate.ToCurrencyId, Direction.Buy));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
