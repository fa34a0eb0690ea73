// Stand-in for the trading platform's servers: the in-memory state they serve.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json;

namespace TradingServer;

/// <summary>A market of markets.json; its settings type (CFD or Spread) names the trading account type that trades it; a knockout
/// market is traded at a knockout level, is a bull or a bear market and names the market paired with it (its other side); a market
/// whose underlying is given (Crypto) is of that underlying type, any other of its tag's; a market may have a corporate action open (its id).</summary>
public record Market(int Id, string Name, int Decimals, decimal Price, decimal Spread, string Tag, string SettingsType, bool Knockout = false,
    string BullBear = null, int PairedMarket = 0, string Underlying = null, int? CorporateAction = null);

/// <summary>One market's current price, as the streaming PRICES adapter sends it.</summary>
public record MarketPrice(Market Market, decimal Bid, decimal Offer, decimal High, decimal Low, decimal Change, int Direction, DateTime TickDate, int AuditId)
{
    public decimal Price => Math.Round((Bid + Offer) / 2, Market.Decimals + 1);

    public string Field(string name) => name switch
    {
        "MarketId" => Market.Id.ToString(CultureInfo.InvariantCulture),
        "Name" => Market.Name,
        "Bid" => Bid.ToString(CultureInfo.InvariantCulture),
        "Offer" => Offer.ToString(CultureInfo.InvariantCulture),
        "Price" => Price.ToString(CultureInfo.InvariantCulture),
        "High" => High.ToString(CultureInfo.InvariantCulture),
        "Low" => Low.ToString(CultureInfo.InvariantCulture),
        "Change" => Change.ToString(CultureInfo.InvariantCulture),
        "Direction" => Direction == 1 ? "Up" : "Down",
        "TickDate" => TickDate.ToString("o", CultureInfo.InvariantCulture),
        "AuditId" => AuditId.ToString(CultureInfo.InvariantCulture),
        "StatusSummary" => "Normal",
        "MktState" => "Tradable",
        "MarketDecimalPlaces" => Market.Decimals.ToString(CultureInfo.InvariantCulture),
        _ => string.Empty
    };
}

/// <summary>
/// Markets and their moving prices, the sessions it issued, and the account items (orders,
/// positions, trades, margin, alerts) per data adapter and client account.
/// </summary>
public partial class TradingState
{
    private readonly ConcurrentDictionary<string, (string User, int ClientAccountId)> _sessions = new();
    private readonly ConcurrentDictionary<int, MarketPrice> _prices = new();
    private readonly ConcurrentDictionary<(string Adapter, int ClientAccountId), ConcurrentDictionary<string, IReadOnlyDictionary<string, string>>> _accountItems = new();
    private readonly Random _random = new();
    private int _auditId;

    public TradingState(IEnumerable<Market> markets)
    {
        foreach (var market in markets)
        {
            var bid = market.Price - market.Spread / 2;
            _prices[market.Id] = new MarketPrice(market, bid, bid + market.Spread, bid + market.Spread, bid, 0, 1, DateTime.UtcNow, 0);
        }
    }

    public event Action<MarketPrice> PriceTicked;

    public event Action<string, int, IReadOnlyDictionary<string, string>> AccountItemChanged;

    public static TradingState FromFile(string path) =>
        new(JsonSerializer.Deserialize<List<Market>>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true }));

    public IEnumerable<MarketPrice> Prices => _prices.Values;

    public MarketPrice Price(int marketId) => _prices.TryGetValue(marketId, out var price) ? price : null;

    /// <summary>A new session id for the user and client account (the log-on fills these).</summary>
    public string IssueSession(string user, int clientAccountId)
    {
        var session = Guid.NewGuid().ToString("N");
        _sessions[session] = (user, clientAccountId);
        return session;
    }

    /// <summary>Ends the user's session (a log-out): later calls carrying it are refused as unknown ones.</summary>
    public bool EndSession(string user, string session) =>
        TryGetSession(user, session, out _) && _sessions.TryRemove(session, out _);

    public bool TryGetSession(string user, string session, out int clientAccountId)
    {
        var found = _sessions.TryGetValue(session ?? string.Empty, out var owner) && owner.User == user;
        clientAccountId = owner.ClientAccountId;
        return found;
    }

    /// <summary>Moves every price one step of a bounded random walk (within ±5% of its start).</summary>
    public void Tick()
    {
        foreach (var price in _prices.Values)
        {
            var market = price.Market;
            var step = market.Price * 0.0004m * (decimal)(_random.NextDouble() * 2 - 1);
            var bid = Math.Round(Math.Clamp(price.Bid + step, market.Price * 0.95m, market.Price * 1.05m), market.Decimals);
            var next = price with
            {
                Bid = bid,
                Offer = bid + market.Spread,
                High = Math.Max(price.High, bid + market.Spread),
                Low = Math.Min(price.Low, bid),
                Change = bid - (market.Price - market.Spread / 2),
                Direction = bid >= price.Bid ? 1 : 0,
                TickDate = DateTime.UtcNow,
                AuditId = Interlocked.Increment(ref _auditId)
            };
            _prices[market.Id] = next;
            PriceTicked?.Invoke(next);
        }
    }

    /// <summary>Sets one account item (kept by its key) and sends it to the adapter's subscribers.</summary>
    public void SetAccountItem(string adapter, int clientAccountId, string key, IReadOnlyDictionary<string, string> fields)
    {
        _accountItems.GetOrAdd((adapter, clientAccountId), _ => new())[key] = fields;
        AccountItemChanged?.Invoke(adapter, clientAccountId, fields);
    }

    public IEnumerable<IReadOnlyDictionary<string, string>> AccountItems(string adapter, int clientAccountId) =>
        _accountItems.TryGetValue((adapter, clientAccountId), out var items) ? items.Values : [];
}
