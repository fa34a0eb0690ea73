using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.Adapter;

/// <summary>Audit of the domain, its adapter (maps, repositories) and the stand-in server: each case through the project's own classes.</summary>
public class AdapterAuditTests
{
    [Fact]
    public void AccountOperatorOfTheCurrentTradingAccountIsThatOfItsClientAccount()
    {
        var mapper = new Mapper(TypeAdapterConfig.GlobalSettings);
        new AccountTypeMap(null).Register();
        new UserAccountInformationMap(mapper, null, null).Register();

        var information = mapper.Map<IUserAccountInformation>(new AccountInformationResponseDTO
        {
            TradingAccounts = [new TradingAccountDTO { ClientAccountId = 5, TradingAccountId = 6, TradingAccountType = "CFD" }],
            ClientAccounts = [new ClientAccountDTO { ClientAccountId = 5, AccountOperatorId = 3 }],
            AccountOperators = [new AccountOperatorDTO { AccountOperatorId = 3, Is2FaEnabledAo = true, IsDmaClient = true, DaysUntilExpiryForDemo = 4 }]
        });

        Assert.Equal((true, true, 4L), (information.Is2FAEnabledAO, information.IsDMAClient, information.DaysUntilExpiryForDemo));
    }

    /// <summary>A cancelled sell limit order comes back in the order history (a trade and a working order do not) with its direction, type, status and market, and shows as a row.</summary>
    [Fact]
    public async Task OrderHistoryRowsCarryTheirMarketDirectionTypeAndStatus()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var (market, offer) = (state.Prices.First().Market, state.Prices.First().Offer);
            // A sell limit above the offer stays working (one below the bid fills on the next tick).
            var order = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, market.Id, false, OrderV2Type.Limit, 3, offer * 2, null, Guid.NewGuid());
            state.CancelOrder(ann, order.OrderId, Guid.NewGuid());
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, market.Id, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, market.Id, true, OrderV2Type.Limit, 1, 1.5m, null, Guid.NewGuid());

            var history = await Mvx.IoCProvider.Resolve<IFetchingOrderHistoryStrategyContext>().GetHistoricalOrders([ann.TradingAccounts[0].TradingAccountId]);
            var row = Mvx.IoCProvider.Resolve<IMapper>().Map<IClosedOrderPO>(history.Values.Single().Single());

            Assert.Equal((order.OrderId.ToString(), market.Name, FenvaRex.Domain.Enums.OrderStatus.Cancelled, "Sell Limit"), (row.OrderId, row.MarketName, row.Status, row.OrderTypeLabel));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A market known only by id and name (as the markets lists build them) converts quantities one to one, so an open
    /// position's P&amp;L moves with the price; the position read by its order id (an executed order's push) comes with its market.</summary>
    [Fact]
    public async Task OpenPositionProfitAndLossMovesWithThePriceAndReadByIdHasItsMarket()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var order = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id, true, OrderV2Type.Market, 3, null, null, Guid.NewGuid());
            var positions = Mvx.IoCProvider.Resolve<IPositionsRepository>();

            var position = Assert.Single(await positions.GetOpenPositions(ann.TradingAccounts[0].TradingAccountId));
            var byId = await positions.GetPosition(order.OrderId);

            Assert.Equal(3m, position.CalculateProfitAndLoss(position.OpenPrice.Value + 1).Value);
            Assert.Equal((position.Market.Id, FenvaRex.Domain.Enums.Direction.Buy, 3m), (byId.Market.Id, byId.Direction, byId.Quantity.Value));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Markets asked for by id, only some of them cached, come from the server: the answer holds every asked market.</summary>
    [Fact]
    public async Task MarketsOnlyPartlyCachedAreAllFetched()
    {
        var api = Fake<IMarketsAPIService>.Of((m, a) => Task.FromResult<IList<ApiMarketInformationDTO>>(
            ((int[])a[0]).Select(id => new ApiMarketInformationDTO { MarketId = id, Name = $"M{id}" }).ToList()));
        var storage = new MarketsAndStrategiesTests.Storage();
        var cachedMarkets = new CachedMarketService(Fake<IInterestingItemsPlugin>.Of((m, a) => (a[2] = TimeSpan.Zero) is null), storage);
        var repository = new MarketsRepository(null, new MarketsFactory(new MarketFactory(null, null, new TimeSpanProvider(), null, null, null, Fake<FenvaRex.Domain.Factories.Interfaces.IMarketPriceFactory>.Of((_, _) => null), null)),
            null, api, null, cachedMarkets, new CachedTagMarketsService(storage, cachedMarkets, null));
        await repository.GetMarketById(7);

        var markets = await repository.GetMarketsByIds([7, 8]);

        Assert.Equal([7, 8], markets.GetMarkets().Select(market => market.Id).Order());
    }

    /// <summary>The account's money (margin) is in its currency: the currencies the startup stores after log-in are found.</summary>
    [Fact]
    public async Task MarginAmountsCarryTheAccountCurrency()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var margin = await Mvx.IoCProvider.Resolve<IMarginRepository>().GetClientAccountMargin();

            Assert.Equal(state.FindUser("ann").TradingAccounts[0].Currency, margin.Cash.Currency.ISO);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
