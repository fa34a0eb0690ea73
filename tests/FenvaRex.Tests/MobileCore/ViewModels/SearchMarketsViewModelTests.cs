using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.SearchMarkets;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Maps;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.Streaming;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Endpoints.Market;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using TaskFactory = SOLRIRO.Shared.Abstractions.Factories.TaskFactory;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class SearchMarketsViewModelTests
{
    private static T F<T>() => Fake<T>.Of((m, a) => null);

    [Fact]
    public async Task TypedSearchShowsTheServersMatchingMarketsAsRows()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var credentials = new CredentialsHolder { ApiUrl = url };
            var rest = new RestClientFactoryFactory(null, credentials, F<IMockApiAndLsService>(), F<IConnectivityWatcher>(),
                Fake<IPlatformClientHandlerProvider>.Of((m, a) => new HttpClientHandler()));
            credentials.SetCurrentSessionId(state.IssueSession("ann", state.FindUser("ann").ClientAccountId));
            credentials.SetCurrentUsername("ann");
            var clients = (RestClientFactory)rest.Create(new AuthenticationHttpRequestModifier(credentials));
            var account = Fake<IAccountInformation>.Of((m, a) => m.Name switch
            {
                "get_TradingAccountId" => 7001011, "get_TradingAccountType" => AccountType.ContractForDifference, _ => null
            });
            var user = Fake<IUser>.Of((m, a) => m.Name switch
            {
                "get_CurrentTradingAccount" => account, "get_TradingAccountsForCurrentlySelectedClientAccount" => new List<IAccountInformation> { account }, _ => null
            });
            var users = Fake<IUserRepository>.Of((m, a) => m.Name == "GetUser" ? user : m.Name == "TryGetUser" ? (a[0] = user) != null : null);
            var (time, mapper, storage) = (new TimeSpanProvider(), new Mapper(), new Adapter.MarketsAndStrategiesTests.Storage());
            var cachedMarkets = new CachedMarketService(Fake<FenvaRex.Domain.Interfaces.Plugins.IInterestingItemsPlugin>.Of((m, a) => (a[2] = TimeSpan.Zero) is null), storage);
            var markets = new MarketsRepository(null, new MarketsFactory(new MarketFactory(null, null, time, null, users, new TaskFactory(), null, null)), users,
                new MarketsApiService(new Lazy<IMarketEndpoint>(clients.Create<IMarketEndpoint>), new TradingAccountsService(mapper, new Lazy<IUserRepository>(users), null), null),
                mapper, cachedMarkets, new CachedTagMarketsService(storage, cachedMarkets, users));
            new SearchMarketPOMap(null, null, null).Register();

            var vm = new SearchMarketsViewModel(F<IMarketOnWatchlistAvailableCheckAction>(), new SearchMarketsAction(markets, null, null, null, mapper, null, users, null),
                new InitializeSearchFilterSettingsAction(users, null, new FilterSettingsBuilder(null, null)), F<IInitializeLastSearchedMarketsAction>(),
                F<IMarketSelectedFromSearchAction>(), F<INavigateToPriceAlertCreationOnMarketSelectedAction>(),
                F<INavigateToSearchFilterSettingsCommandBuilder<ISearchFilterSettingsViewModel, IFilterSettingsConfig, IFilterSettings>>(), F<IRecentMarketSearchesService>(), new TimerWrapperFactory());

            vm.SearchText = "usd";
            for (var i = 0; i < 100 && vm.Items == null; i++) await Task.Delay(50);

            var expected = state.Prices.Where(p => p.Market.Name.Contains("USD")).Select(p => (p.Market.Id, p.Market.Name));
            Assert.Equal(expected, vm.Items.Cast<SearchMarketPO>().Select(r => (r.Id, r.Name)));
            Assert.Equal(SearchMarketState.WithResults, vm.State);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
