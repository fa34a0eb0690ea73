using System.Globalization;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Tests.MobileCore.TradeV2;
using FenvaRex.Tests.Streaming;
using MvvmCross;

namespace FenvaRex.Tests;

/// <summary>The V2 ticket's core strategy, through the app the host starts and the stand-in server.</summary>
public class TradeTicketCoreStrategyTests
{
    /// <summary>Cara last chose a limit order on the market: her ticket opens on it; the drag of the amount slider that ends
    /// switches the ticket to the market order.</summary>
    [Fact]
    public async Task TheTicketOpensOnTheOrderTypeLastChosenOnTheMarketAndTheSlidersDragEndsOnTheMarketOrder()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            await Mvx.IoCProvider.Resolve<ITradeTicketV2PreferredTransactionTypeService>().SaveLastSelectedTransactionTypeForMarketId(market.Id, TransactionTypeV2.Limit);

            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Sell));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            Assert.Equal((TransactionTypeV2.Limit, TransactionTypeWithDirectionV2.SellLimit), (ticket.CurrentSegment.TransactionType, ticket.TransactionType));

            ticket.MarketDirectionSelectionPO.IsDraggingSlider = false;
            Assert.Equal(TransactionTypeV2.Market, ticket.CurrentSegment.TransactionType);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cody's ticket on a crypto market (Bitcoin) takes the crypto strategy: its one order type is the crypto market
    /// order, sized at the quantity the ticket opens with, and sums it up as it opens and as its quantity or side changes: 2, then 1,
    /// bought at the offer, 1 sold at the bid, and no summary once the quantity is cleared.</summary>
    [Fact]
    public async Task TheTicketOnACryptoMarketShowsTheCryptoMarketOrder()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Single(p => p.Market.Name == "Bitcoin").Market.Id);

            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy, 2m));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);

            var order = Assert.IsType<TradeTicketCryptoMarketOrderPO>(Assert.Single(ticket.TradeTicketOrderTypesPO.CollectionItems));
            Assert.Equal((order, 2m, DisclaimerType.Crypto), (ticket.CurrentSegment, order.Quantity, ticket.TradeTicketCoreStrategyContext.DisclaimerType));
            string Value(decimal quantity, Direction side) => (quantity * market.GetPriceForDirection(side)).ToString("N2", CultureInfo.CurrentCulture);

            Assert.StartsWith(Value(2m, Direction.Buy), order.OrderSummaryPO.EstimatedValue);
            order.Quantity = 1m;
            Assert.StartsWith(Value(1m, Direction.Buy), order.OrderSummaryPO.TotalValue);
            ticket.SelectedDirection = TradeDirection.Sell;
            Assert.StartsWith(Value(1m, Direction.Sell), order.OrderSummaryPO.EstimatedValue);
            order.Quantity = null;
            Assert.Null(order.OrderSummaryPO.TotalValue);
        }
        finally
        {
            await server.StopAsync();
        }
    }
}
