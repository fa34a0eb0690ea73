using System.Globalization;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Tests.MobileCore.ViewModels;
using FenvaRex.Tests.MobileCore.TradeV2;
using FenvaRex.Tests.Streaming;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Presenters;

namespace FenvaRex.Tests;

/// <summary>The ticket's validators, confirmation texts and add funds, through the ticket opened from a market row.</summary>
public class TicketValidationAndConfirmationTextTests
{
    /// <summary>The ticket's size emptied after a simulated one shows no margin, and its order screen with no price says only that a
    /// price is wanted (not that a missing price is above the maximum).</summary>
    [Fact]
    public async Task AnEmptiedSizeShowsNoMarginAndAnOrderWithNoPriceAsksForOne()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Quantity = 3;
            await ticket.SimulateCommand.ExecuteAsync();
            Assert.NotNull(ticket.MarginRequiredFormatted);

            ticket.Quantity = null;
            await ticket.SimulateCommand.ExecuteAsync();
            ticket.TransactionGeneralType = TransactionGeneralType.Order;

            Assert.Null(ticket.MarginRequiredFormatted);
            Assert.Equal(["Enter a price above zero"], ticket.OrderViewModel.Errors.Where(e => e.PropertyName == "OrderPrice").Select(e => e.ErrorMessage));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The confirmation asked before a ticket's order is placed shows the order's side, quantity, market and its own price, cut
    /// into the message's styled parts by the confirmation's localized text service.</summary>
    [Fact]
    public async Task AnOrdersConfirmationMessageShowsItsSideQuantityMarketAndPrice()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Quantity = 2;
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            ticket.OrderPrice = Math.Round(state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2);
            var request = Mvx.IoCProvider.Resolve<IOrderTransactionFactory>().Create((IEditOrderViewModel)ticket.OrderViewModel);
            _ = Mvx.IoCProvider.Resolve<IShowTradeOrderConfirmationMessageAction>()
                .ExecuteGuarded(new ShowTradeOrderConfirmationMessageActionParams(request, null, null));

            var presenter = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            for (var i = 0; i < 200 && presenter.Current is not TradeOrderConfirmationMessageViewModel; i++) await Task.Delay(50);
            var parts = Assert.IsType<TradeOrderConfirmationMessageViewModel>(presenter.Current).InfoFormattedText.StyledTexts;

            Assert.Equal(["Buy", " ", "2", " ", ticket.Market.Name, " ", "when the price reaches", " "], parts.Take(8).Select(part => part.Content));
            Assert.Equal(ticket.OrderPrice, decimal.Parse(parts[8].Content));
            Assert.Equal((LabelStyle.TradeOrderConfirmationMessageDirection, LabelStyle.TradeOrderConfirmationMessageConnectors),
                (parts[0].Style, parts[6].Style));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A ticket's order below its market's minimum quantity is refused by the order validator: the ticket shows the
    /// minimum in its quantity error, and nothing reaches the server.</summary>
    [Fact]
    public async Task AnOrderBelowTheMarketsMinimumIsRefusedWithTheMinimum()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            ticket.OrderPrice = state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2;
            ticket.Quantity = ticket.Market.WebMinSize / 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            Assert.Equal($"The minimum quantity is {ticket.Market.WebMinSize}", ticket.QuantityError);
            Assert.Equal("MinimumQuantityTradeError", Assert.Single(ticket.OrderViewModel.Errors).ErrorCode);
            Assert.Empty(state.Orders(state.FindUser("ann")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A ticket's stop/limit order with no price is refused by the order validator, whose price error the order
    /// screen shows; nothing reaches the server.</summary>
    [Fact]
    public async Task AnOrderWithNoPriceIsRefusedWithThePriceError()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            ticket.Quantity = 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            Assert.Equal("Enter a price above zero", ticket.OrderViewModel.OrderPriceError);
            Assert.Empty(state.Orders(state.FindUser("ann")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A ticket opened from a market row sets up its add-funds button as it opens (the add-funds builder, run by the ticket),
    /// whose tap opens the server's funding page in the app's browser; its place button reads what the ticket does, a trade or an order.</summary>
    [Fact]
    public async Task ATicketOpensWithItsAddFundsButtonAndItsPlaceButtonsText()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();

            Assert.Equal("Add funds", ticket.AddButtonPO.Text);
            await ((IMvxAsyncCommand)ticket.AddButtonPO.AddFundsCommand).ExecuteAsync();
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            var page = Assert.IsType<WebBrowserViewModel>(view.Current).Url;
            Assert.Contains("<h1>Add funds</h1><p>ann</p>", await new HttpClient().GetStringAsync(page));
            IMvxValueConverter placeButtonText = new TransactionTypeToButtonStringConverter();
            Assert.Equal("Buy", placeButtonText.Convert(ticket.TransactionType, typeof(string), null, CultureInfo.InvariantCulture));
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            Assert.Equal("Place buy order", placeButtonText.Convert(ticket.TransactionType, typeof(string), null, CultureInfo.InvariantCulture));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The app's texts read through the running app: the news screen's title and a ticket's quantity error for a
    /// trade below the market's minimum show their texts, not their keys.</summary>
    [Fact]
    public async Task AScreensTitleAndATicketsQuantityErrorReadTheirTexts()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            Assert.Equal("News", ((NewsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsViewModel))).Title);
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Quantity = 0.5m;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            Assert.Equal("The quantity is too low", ticket.QuantityError);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
