using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Account;

public class NigoTests
{
    /// <summary>Job 14: nina's account is not in good order, so her ticket's disabled place button (its NIGO command) opens the NIGO alert,
    /// whose document verification button opens the server's verification page for her.</summary>
    [Fact]
    public async Task NinasTicketOpensTheNigoAlertAndItsDocumentVerificationPage()
    {
        var output = new StringWriter();
        var (server, view, state) = await AccountTests.LogInAnnAsync("nina", TextWriter.Synchronized(output));
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            await Mvx.IoCProvider.Resolve<ISearchMarketNavigateToTradeAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
            var ticket = Assert.IsType<TradeTicketViewModel>(view.Current);

            var alert = ticket.ShowNIGOMessageIfNeededCommand.ExecuteAsync();
            for (var i = 0; i < 100 && !output.ToString().Contains("answer 1 ="); i++) await Task.Delay(50);
            Assert.Contains("DefaultNIGOMessageTitle", output.ToString());
            view.Handle("answer 1");
            await alert;

            var page = Assert.IsType<WebBrowserViewModel>(view.Current).Url;
            Assert.Contains("/pages/document-verification?session=", page);
            Assert.Contains("nina", await new HttpClient().GetStringAsync(page));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
