using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Login;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>The diagnostic's trade and order steps, a failed command's error dialog, the countries screen's list.</summary>
public class DiagnosticErrorDialogAndCountriesTests
{
    /// <summary>A diagnostic run buys the first trending market at its price and leaves a working buy order a tenth below it, both for the
    /// market's minimum quantity, on the account the run logged in with.</summary>
    [Fact]
    public async Task ADiagnosticRunPlacesItsTradeAndOrderOnTheFirstTrendingMarket()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var vm = (PerformanceDiagnosticViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PerformanceDiagnosticViewModel));
            (vm.Username, vm.Password) = ("ann", "ann-pass-1");

            await vm.RunCommand.ExecuteAsync();

            var ann = state.FindUser("ann");
            var position = Assert.Single(state.Positions(ann));
            var order = Assert.Single(state.Orders(ann), o => o.PositionId == null && o.Level != null);
            Assert.Equal(position.MarketId, order.MarketId);
            Assert.True(position.IsBuy && order.IsBuy);
            Assert.Equal(position.Quantity, order.Quantity);
            Assert.True(order.Level < position.Price);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A command the user started (a head attaches the source to its builder) whose request the server refuses shows the
    /// error dialog of the command-exception observer (the development build shows the exception's own text); the same failure from
    /// code shows none.</summary>
    [Fact]
    public async Task AUsersFailedCommandShowsTheErrorDialog()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var news = (NewsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsViewModel));
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(news, Mvx.IoCProvider.Resolve<IMarketFactory>().Create(0, FenvaRex.Mobile.Core.Constants.MarketNames.News));
            var unknownStory = Fake<IHeadlinePO>.Of((m, _) => m.Name == "get_StoryId" ? 999 : null);
            async Task<string> OpenAsync(ActionSource source)
            {
                var builder = Mvx.IoCProvider.Resolve<IOpenArticleCommandBuilder>();
                ((IExecutionContextHolder)builder).ExecutionContext.Attach(ExecutionContextKeys.ActionSource, source);
                var before = output.ToString().Length;
                await builder.Get(news.PresentationObject).ExecuteAsync(unknownStory);
                return output.ToString()[before..];
            }

            Assert.DoesNotContain("** An error has occurred", await OpenAsync(ActionSource.InvokedFromCode));
            Assert.Contains("** An error has occurred", await OpenAsync(ActionSource.UserInteraction));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The countries screen lists the brand region's countries (Global: no regional link set) and selects the one it was
    /// opened with, else the device's country, else the first.</summary>
    [Fact]
    public async Task TheCountriesScreenListsTheRegionsCountriesWithOneSelected()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            async Task<CountriesViewModel> OpenAsync(string code)
            {
                var vm = (CountriesViewModel)Mvx.IoCProvider.IoCConstruct(typeof(CountriesViewModel));
                var selected = code == null ? null : new CountryInfoPO(code, code, "+0", 1, 1);
                // The screen's navigation completes when it closes with the picked country.
                var closed = Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(vm, new CountriesViewModelParameter(selected));
                for (var i = 0; i < 100 && vm.Countries == null; i++) await Task.Delay(50);
                await vm.CloseCountriesListCommand.ExecuteAsync();
                await closed;
                return vm;
            }

            var first = await OpenAsync(null);
            Assert.Equal(("GB", "44"), (first.Countries.First().Code, first.Countries.First().DialingCode));
            Assert.Equal(["GB"], first.Countries.Where(c => c.IsSelected).Select(c => c.Code));
            Assert.Equal(["FR"], (await OpenAsync("FR")).Countries.Where(c => c.IsSelected).Select(c => c.Code));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
