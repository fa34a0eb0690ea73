using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.Adapter.Pools;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Adapter.Strategies;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio;
using FenvaRex.Mobile.Core.Actions.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other;
using FenvaRex.Mobile.Core.Maps;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.Streaming;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Endpoints.Market;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using ExecutionContext = FenvaRex.Mobile.Core.ExecutionContextInfrastructure.ExecutionContext;
using TaskFactory = SOLRIRO.Shared.Abstractions.Factories.TaskFactory;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class PositionsViewModelTests
{
    private static T F<T>() => Fake<T>.Of((m, a) => m.ReturnType == typeof(Task) ? Task.CompletedTask : null);

    [Fact]
    public async Task InitialisedPositionsListShowsThePoolsOpenPositionsAsRows()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var ann = state.FindUser("ann");
            var marketId = state.Prices.First().Market.Id;
            state.PlaceOrder(ann, 7001011, marketId, true, OrderV2Type.Market, 3, null, null, Guid.NewGuid());

            var credentials = new CredentialsHolder { ApiUrl = url };
            var rest = new RestClientFactoryFactory(null, credentials, F<IMockApiAndLsService>(), F<IConnectivityWatcher>(),
                Fake<IPlatformClientHandlerProvider>.Of((m, a) => new HttpClientHandler()));
            credentials.SetCurrentSessionId(state.IssueSession("ann", ann.ClientAccountId));
            credentials.SetCurrentUsername("ann");
            var clients = (RestClientFactory)rest.Create(new AuthenticationHttpRequestModifier(credentials));
            var account = Fake<IAccountInformation>.Of((m, a) => m.Name switch
            {
                "get_ClientAccountId" => 700101, "get_TradingAccountId" => 7001011, "get_TradingAccountType" => AccountType.CashEquity, _ => null
            });
            var user = Fake<IUser>.Of((m, a) => m.Name switch
            {
                "get_Roles" => new UserRoles(false, false, false, true, false), "get_CurrentTradingAccount" => account,
                "get_TradingAccountsForCurrentlySelectedClientAccount" => new List<IAccountInformation> { account }, _ => null
            });
            var users = Fake<IUserRepository>.Of((m, a) => m.Name == "GetUser" ? user : m.Name == "TryGetUser" ? (a[0] = user) != null : null);
            var (time, tasks, mapper, storage) = (new TimeSpanProvider(), new TaskFactory(), new Mapper(), new Adapter.MarketsAndStrategiesTests.Storage());
            var cachedMarkets = new CachedMarketService(Fake<FenvaRex.Domain.Interfaces.Plugins.IInterestingItemsPlugin>.Of((m, a) => (a[2] = TimeSpan.Zero) is null), storage);
            var markets = new MarketsRepository(null, new MarketsFactory(new MarketFactory(null, null, time, null, users, tasks, null, null)), users,
                new MarketsApiService(new Lazy<IMarketEndpoint>(clients.Create<IMarketEndpoint>), new TradingAccountsService(mapper, new Lazy<IUserRepository>(users), null), null),
                mapper, cachedMarkets, new CachedTagMarketsService(storage, cachedMarkets, users));
            FenvaRex.Domain.Extensions.DecimalFormatterExtension.SetImplementation(new FormattedDecimalFactoryTests.InvariantFormatter());
            var decimals = new FormattedDecimalFactory(Fake<FenvaRex.Domain.Interfaces.IPlatformCulture>.Of((m, a) => System.Globalization.NumberFormatInfo.InvariantInfo), null);
            new PositionMap(new PositionFactory(new PositionPnLCalculatorFactory(null, null, null, users), decimals, null, time, tasks), decimals,
                new TransactionService(decimals, null), mapper).Register();
            new PositionPOMap(new FormattedTextFactory(), null, users).Register();
            var ids = new UserAccountIdsProvider(users);
            var pool = new OpenPositionsPool(F<IOpenPositionsPoolLSUpdatesListener>(), new FetchingPositionsStrategyContext(users, null,
                new FetchingPositionsCashEquityUserStrategy(new PositionsRepository(new Lazy<ITradesAndOrdersEndpoint>(clients.Create<ITradesAndOrdersEndpoint>), users, markets, mapper, null), ids), null), ids);
            await pool.Initialize();

            var action = new InitializeOpenPositionsAction(pool, mapper, null, null, F<IOpenMarketMenuCommandBuilder>(),
                F<IQuickClosePositionCommandBuilder>(), F<IQuickCloseCryptoPositionCommandBuilder>(), null, users);
            ((IInjector<IExecutionContext>)action).Inject(new ExecutionContext());
            ((IInjector<IExceptionGuard>)action).Inject(new ExceptionGuard(new Lazy<IEnumerable<IExceptionHandler>>([]), Fake<IExceptionHandlingActionFactory>.Of((m, a) => F<IExceptionHandlingAction>()),
                Fake<INavigationInformationService>.Of((m, a) => Task.FromResult(""))));
            var vm = new PositionsViewModel(null, users, F<IReplacePositionsWithNewSourceAction>(), null, action, F<IInitializeTradesHistoryAction>(),
                F<ISwitchNettedViewAction>(), pool, F<ITradesHistoryPool>(), tasks);

            await vm.Initialize();

            var row = Assert.IsType<PositionPO>(Assert.Single(vm.OpenItems));
            Assert.Equal((state.Positions(ann).Single().PositionId, marketId, 3m), (row.Position.OrderId, row.MarketId, row.Position.Quantity.Value));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
