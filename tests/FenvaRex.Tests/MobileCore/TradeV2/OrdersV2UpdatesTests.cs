using System.Reflection;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using OrderV2Type = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type;

namespace FenvaRex.Tests.MobileCore.TradeV2;

/// <summary>The app-wide handling of the streamed V2 order changes, for the cash-equity user of the stand-in server.</summary>
public class OrdersV2UpdatesTests
{
    /// <summary>Once the app listens to the account's orders, an order cancelled on the server is told by a notice; while a
    /// session of another type is open (the ticket's, for a resting order), by a dialog; while the user amends a cash-equity
    /// order, the change is the update session's and the app tells nothing.</summary>
    [Fact]
    public async Task ACancelledOrderIsToldByANoticeOrByADialogWhileASessionOfAnotherTypeIsOpenAndNotWhileAnOrderIsAmended()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1");
            var cara = state.FindUser("cara");
            var notices = new List<(string, string)>();
            var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<SnackbarMessage>(m => { lock (notices) notices.Add((m.SnackbarKey, m.SnackbarPayload.Message)); });
            var sessions = Mvx.IoCProvider.Resolve<IOrderV2SessionService>();
            // The log-in's background initialisation opens the V2 orders' stream a few seconds after the shell shows.
            var orders = Mvx.IoCProvider.Resolve<FenvaRex.Domain.Processors.Interfaces.IOrdersV2DraleliaUpdatesListenerProcessor>();
            await Until(() => orders.ShouldReactOnUpdates);
            await Task.Delay(1000);
            var dialog = typeof(ConsoleView).GetField("_dialog", BindingFlags.NonPublic | BindingFlags.Instance)!;
            // The dialog waiting for an answer (another one, left by the log-in under load, is not this test's).
            FenvaRex.Mobile.Core.Common.Interfaces.IDialog Shown() => dialog.GetValue(view) is { } open ? (FenvaRex.Mobile.Core.Common.Interfaces.IDialog)open.GetType().GetProperty("Dialog")!.GetValue(open) : null;

            void Cancel()
            {
                var order = state.PlaceOrder(cara, cara.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id, true, OrderV2Type.Limit, 1, 0.5m, null, Guid.NewGuid());
                state.CancelOrder(cara, order.OrderId, Guid.NewGuid());
            }

            Cancel();
            await Until(() => notices.Count > 0);
            await Task.Delay(1000);
            Assert.All(notices, notice => Assert.Equal(("SnackbarTokenOrderCanceled", "Order cancelled"), notice));

            var amend = Guid.NewGuid();
            sessions.StartSession(amend, OrderV2SessionType.UpdateCashEquity);
            var told = notices.Count;
            Cancel();
            await Task.Delay(1500);
            Assert.Equal(told, notices.Count);
            Assert.NotEqual("Your order has been cancelled.", Shown()?.Message);
            sessions.EndSession(amend);

            var ticket = Guid.NewGuid();
            sessions.StartSession(ticket, OrderV2SessionType.Normal);
            Cancel();
            await Until(() => Shown()?.Title == "Cancel");
            Assert.Equal(("Cancel", "Your order has been cancelled."), (Shown()?.Title, Shown()?.Message));
            Assert.Equal(told, notices.Count);
            view.Run(new StringReader("answer 1"));
            sessions.EndSession(ticket);
            token.Dispose();
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>The V2 orders' stream follows the user: after ann's log-out, cara's cancelled order is told to her; her header is her own
    /// (ann's open trade, whose P&amp;L moves ann's header, no longer moves it).</summary>
    [Fact]
    public async Task AfterALogOutTheNextUsersOrdersAreStreamed()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "ann", "ann-pass-1");
            var orders = Mvx.IoCProvider.Resolve<FenvaRex.Domain.Processors.Interfaces.IOrdersV2DraleliaUpdatesListenerProcessor>();
            await Until(() => orders.ShouldReactOnUpdates);
            var ann = state.FindUser("ann");
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            var header = ((FenvaRex.Mobile.Core.ViewModels.ShellViewModel)view.Current).ClientFinancialOverviewHeaderPO;
            await Until(() => header.FirstValue is not ("" or "0.0 GBP"));
            await Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Actions.Logout.Interfaces.ILogOutAction>().ExecuteGuarded(FenvaRex.Mobile.Core.Enums.LogOutMode.None);
            view.Run(new StringReader("run GoToLoginCommand\nset Username cara\nset Password cara-pass-1\nrun LogInCommand"));
            await Until(() => view.Current is FenvaRex.Mobile.Core.ViewModels.ShellViewModel);

            var cara = state.FindUser("cara");
            var notices = 0;
            var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<SnackbarMessage>(m => { if (m.SnackbarKey == "SnackbarTokenOrderCanceled") Interlocked.Increment(ref notices); });
            // Her stream opens a few seconds after her shell shows: an order is cancelled each second until one is told.
            for (var i = 0; i < 30 && notices == 0; i++)
            {
                var order = state.PlaceOrder(cara, cara.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id, true, OrderV2Type.Limit, 1, 0.5m, null, Guid.NewGuid());
                state.CancelOrder(cara, order.OrderId, Guid.NewGuid());
                await Task.Delay(1000);
            }
            Assert.NotEqual(0, notices);
            token.Dispose();
            // The client margin is cara's, not the user's before her.
            var seen = new HashSet<string>();
            for (var i = 0; i < 60; i++) { seen.Add(((FenvaRex.Mobile.Core.ViewModels.ShellViewModel)view.Current).ClientFinancialOverviewHeaderPO.FirstValue); await Task.Delay(50); }
            Assert.Equal(["0.0 GBP"], seen);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(50);
    }
}
