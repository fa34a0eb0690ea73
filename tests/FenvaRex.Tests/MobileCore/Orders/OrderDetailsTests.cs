using FenvaRex.Domain.Enums;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Commands.Transaction;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderStatus = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderStatus;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;

namespace FenvaRex.Tests.MobileCore.Orders;

public class OrderDetailsTests
{
    /// <summary>An order good till a date that has passed is refused; switched to good till cancelled it loses its date,
    /// is valid and counts as a change; switched back it takes a date ahead again.</summary>
    [Fact]
    public async Task AnOrderExpiryInThePastIsRefusedAndGoodTillCancelledDropsTheDate()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var option = Mvx.IoCProvider.Resolve<IOrderExpirationTypeOptionFactory>()
                .CreateWithCancelledAndTimeOptions(OrderApplicability.GoodTillDate, "GoodTillCanceledOrTime", DateTime.UtcNow.AddDays(-1), false, false);
            Assert.False(option.Validate());
            Assert.False(string.IsNullOrEmpty(option.Error));
            Assert.False(option.IsDirty);

            option.ExpiryType = OrderApplicability.GoodTillCancelled;
            Assert.Null(option.ExpiryDateTimeUtc);
            Assert.True(option.Validate());
            Assert.True(option.IsDirty);

            option.ExpiryType = OrderApplicability.GoodTillDate;
            Assert.True(option.ExpiryDateTimeUtc > DateTime.UtcNow);
            Assert.True(option.Validate());
            option.Dispose();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A position's stop order that the user turned off is cancelled on the server when the update runs the cancel
    /// action; cancelling it again is refused by the server, and the action ends with the server's reason.</summary>
    [Fact]
    public async Task AStopTurnedOffIsCancelledOnTheServerAndARefusedCancelEndsWithTheReason()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var ann = state.FindUser("ann");
            state.SetPositionOrder(ann, (int)position.OrderId, OrderV2Type.Stop, position.Market.GetPriceForDirection(Direction.Sell) * 0.9m, Guid.NewGuid());
            var stop = state.Orders(ann).Single(o => o.Type == OrderV2Type.Stop);

            var option = Mvx.IoCProvider.Resolve<IStopLossTransactionOptionFactory>().Create(TransactionMode.Edit, position.Market, position);
            option.OrderId = stop.OrderId;
            option.Selected = false;
            var action = Mvx.IoCProvider.Resolve<ICancelStopLimitAction>();
            var result = await action.ExecuteGuarded(new CancelStopLimitActionPayload { StopLossOption = option });
            Assert.True(result.Successful);
            Assert.Equal(OrderStatus.Cancelled, state.Orders(ann).Single(o => o.OrderId == stop.OrderId).Status);

            option.OrderId = stop.OrderId;
            var refused = await action.ExecuteGuarded(new CancelStopLimitActionPayload { StopLossOption = option });
            Assert.False(refused.Successful);
            Assert.False(string.IsNullOrEmpty(refused.Message));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    private class Ticket : IAdvancedTicketStateHolder
    {
        public bool IsAdvancedTicket { get; set; }
    }

    /// <summary>A ticket's more menu, shown by the dialog service, offers the switch to the advanced ticket; picked, the
    /// ticket turns advanced, and the next menu offers the way back.</summary>
    [Fact]
    public async Task TheMoreMenuSwitchesTheTicketToAdvanced()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var ticket = new Ticket();
            var command = Mvx.IoCProvider.Resolve<ISimpleMoreMenuCommandBuilder>()
                .AttachDataContext(ticket).AttachActionSource(ActionSource.UserInteraction).BuildCommand();

            var run = command.ExecuteAsync();
            for (var i = 0; i < 100 && !output.ToString().Contains(LocalizationProviderLocator.LocalizationProvider["SwitchToAdvancedTradeTicket"]); i++) await Task.Delay(50);
            ((ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>()).Handle("answer 0");
            await run;

            Assert.True(ticket.IsAdvancedTicket);
            Assert.Equal(LocalizationProviderLocator.LocalizationProvider["SwitchToSimpleTradeTicket"], Assert.Single(ticket.AwesomeMoreMenu.Options).Title);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
