/*
 * Fake<T> stands in for any interface by sending each call to a handler, and Storage keeps
 * settings in a dictionary. With these, the markets repository is checked to build a market from
 * the API's market information and to serve it from the cache on the next request. The
 * trade-history context is checked to choose one of its three strategies from the user's roles.
 */
using System.Reflection;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Adapter.Strategies;
using FenvaRex.Domain.Adapter.Strategies.Interfaces;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Tests.Adapter;

/// <summary>
/// DispatchProxy can only stand in for interfaces, so T must be one.
/// </summary>
public class Fake<T> : DispatchProxy
{
    private Func<MethodInfo, object[], object> _handler;

    public static T Of(Func<MethodInfo, object[], object> handler)
    {
        // Create returns the proxy typed as T; the cast through object reaches the Fake<T>
        // underneath so the handler can be set on it.
        var proxy = Create<T, Fake<T>>();
        ((Fake<T>)(object)proxy)._handler = handler;
        return proxy;
    }

    /// <summary>
    /// A null answer becomes the return type's default: a handler giving null for a method
    /// returning int yields 0, and for reference types or void it stays null.
    /// </summary>
    protected override object Invoke(MethodInfo method, object[] args) =>
        _handler(method, args) ?? (method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null);
}

public class MarketsAndStrategiesTests
{
    /// <summary>
    /// An in-memory IStorage; reading a key stored with another type throws InvalidCastException.
    /// </summary>
    internal class Storage : IStorage
    {
        private readonly Dictionary<string, object> _values = new();
        public void AddOrUpdateValue<TValue>(string settingsKey, TValue value) => _values[settingsKey] = value;
        public TValue GetValueOrDefault<TValue>(string settingsKey, TValue defaultValue = default) =>
            _values.TryGetValue(settingsKey, out var value) ? (TValue)value : defaultValue;
        public bool ContainsKey(string settingsKey) => _values.ContainsKey(settingsKey);
    }

    [Fact]
    public async Task MarketsRepositoryMakesMarketsFromMarketInformationAndServesThemFromCache()
    {
        var calls = 0;
        // Every call to the API counts once and returns the same single market 7.
        var api = Fake<IMarketsAPIService>.Of((m, a) =>
        {
            calls++;
            return Task.FromResult<IList<ApiMarketInformationDTO>>(new[] { new ApiMarketInformationDTO { MarketId = 7, Name = "EUR/USD", LimitOrderRange = 2.5m } });
        });
        var storage = new Storage();
        // Each call on the plugin writes TimeSpan.Zero into its third argument and returns false.
        var cachedMarkets = new CachedMarketService(Fake<IInterestingItemsPlugin>.Of((m, a) => (a[2] = TimeSpan.Zero) is null), storage);
        var repository = new MarketsRepository(null, new MarketsFactory(new MarketFactory(null, null, new TimeSpanProvider(), null, null, null, Fake<FenvaRex.Domain.Factories.Interfaces.IMarketPriceFactory>.Of((_, _) => null), null)),
            null, api, null, cachedMarkets, new CachedTagMarketsService(storage, cachedMarkets, null));

        var market = await repository.GetMarketById(7);
        var cached = await repository.GetMarketById(7);

        Assert.Equal((7, "EUR/USD", 2.5m), (market.Id, market.Name, market.LimitOrderRange.Value));
        Assert.Equal("EUR/USD", cached.Name);
        // A single API call shows that the second read of market 7 came from the cache.
        Assert.Equal(1, calls);
    }

    /// <summary>
    /// Roles are passed with cash equity as the fourth flag and crypto as the fifth; with both
    /// flags off, the default strategy is chosen.
    /// </summary>
    [Theory]
    [InlineData(false, false, "default")]
    [InlineData(true, false, "cash")]
    [InlineData(false, true, "crypto")]
    public async Task TradeHistoryStrategyIsChosenByUserType(bool cashEquity, bool crypto, string expected)
    {
        var chosen = "";
        // Each strategy fake records its own name when called and returns a completed task with a
        // null result.
        T Strategy<T>(string name) => Fake<T>.Of((m, a) => { chosen = name; return Task.FromResult<IDictionary<int, IList<ITradeHistory>>>(null); });
        var user = Fake<IUser>.Of((m, a) => m.Name == "get_Roles" ? new UserRoles(false, false, false, cashEquity, crypto) : null);
        var context = new FetchingTradeHistoryStrategyContext(Fake<IUserRepository>.Of((m, a) => m.Name == "GetUser" ? user : null),
            Strategy<IFetchingTradeHistoryDefaultUserStrategy>("default"), Strategy<IFetchingTradeHistoryCashEquityUserStrategy>("cash"),
            Strategy<IFetchingTradeHistoryCryptoUserStrategy>("crypto"));

        // An empty account list is enough here, since only which strategy gets called is checked.
        await context.GetTradeHistory(new List<int>());

        Assert.Equal(expected, chosen);
    }
}
