// Stand-in for the trading platform's servers: the state behind the REST part (users and their
// trading accounts, orders, positions, fills, price alerts, preferences), loaded from users.json and
// kept next to the streaming part's prices and sessions; every change is pushed on its stream.
using System.Globalization;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace TradingServer;

public class TradingAccount
{
    public int TradingAccountId;
    public string Type;
    public string Currency = "GBP";
    public decimal Cash;
}

public class User
{
    public string UserName, Password, FirstName, LastName, Email;
    public int ClientAccountId;
    public bool Demo, TwoFactor;
    /// <summary>The user's account operator requires two-factor authentication (the user switches it on).</summary>
    public bool TwoFactorRequired;
    /// <summary>Suspended: its trading accounts are closed. Nigo: its contract is not in good order.</summary>
    public bool Suspended, Nigo;
    /// <summary>A MetaTrader user: the interesting items say so (isMetaAccount).</summary>
    public bool MetaTrader;
    /// <summary>A MiFID client who has not given the personal details: the personal-details message is due.</summary>
    public bool PiiDue;
    /// <summary>Owes the source of funds: an anti-money-laundering message is due.</summary>
    public bool AmlDue;
    /// <summary>Served a live-chat link (Mobile_Chat_URL): the help page lists live chat; a user without one has its FAQ row.</summary>
    public bool LiveChat = true;
    /// <summary>Its client account is restricted to closing positions (it accepts no new business).</summary>
    public bool CloseOnly;
    public List<TradingAccount> TradingAccounts = [];
    /// <summary>The users whose client accounts are linked to this one (reached on its log-on, and reaching it on theirs).</summary>
    public List<string> Linked = [];
    public Dictionary<string, string> Preferences = new();
    /// <summary>The push tokens registered per device id.</summary>
    public Dictionary<string, string> PushTokens = new();
    public HashSet<(int MarketId, int SignalId)> FavouriteSignals = [];
}

public class Order
{
    public int OrderId, ClientAccountId, TradingAccountId, MarketId;
    public int? PositionId;
    public bool IsBuy, Guaranteed;
    /// <summary>Placed through the V1 API: streamed on the V1 orders table only.</summary>
    public bool V1;
    public OrderV2Type Type;
    public OrderStatus Status;
    public decimal Quantity, OriginalQuantity;
    public decimal? Level, FillPrice;
    /// <summary>A waiting order's if-done stop and limit levels: the stop and limit of the position it opens when it fills.</summary>
    public decimal? IfDoneStop, IfDoneLimit;
    public Guid TransactionId;
    public DateTime Created = DateTime.UtcNow, Changed = DateTime.UtcNow;
    public ExecutionPolicyType ExecutionPolicy = ExecutionPolicyType.MarketOrder;
    /// <summary>The user's last request on the order (a placement, an amend, a cancel), told with its updates.</summary>
    public ExecutionVenueRequestType Request = ExecutionVenueRequestType.PlaceOrder;
    /// <summary>Why the server rejected the order, told with its update.</summary>
    public string Reason;
}

public class Position
{
    public int PositionId, ClientAccountId, TradingAccountId, MarketId;
    public bool IsBuy;
    public decimal Quantity, Price;
    public DateTime Opened = DateTime.UtcNow;
    public Guid TransactionId;
}

public class Fill
{
    public int TradeId, OrderId, PositionId, TradingAccountId, MarketId;
    public bool IsBuy;
    public decimal Quantity, Price;
    public decimal? RealisedPnl;
    public FillPositionActionType Action;
    public DateTime Time = DateTime.UtcNow;
    public Guid TransactionId;
}

public class PriceAlert
{
    public int AlertId, ClientAccountId, MarketId;
    public decimal Target;
    public bool Rising, Triggered;
    public DateTime Created = DateTime.UtcNow;
    public DateTime? TriggeredAt, Expiry;
}

public partial class TradingState
{
    public static readonly string[] Currencies = ["GBP", "USD", "EUR"];
    public const decimal MarginFactor = 0.05m;
    /// <summary>The commission an order pays, as a part of its value.</summary>
    private const decimal CommissionRate = 0.001m;
    private readonly object _lock = new();
    private readonly List<User> _users = Load<List<User>>("users.json");
    private readonly List<Order> _orders = [];
    private readonly List<Position> _positions = [];
    private readonly List<Fill> _fills = [];
    private readonly List<PriceAlert> _alerts = [];
    private readonly Dictionary<string, (User User, string Code)> _twoFactor = new();
    private int _nextId = 50000;

    public static int CurrencyId(string code) => Array.IndexOf(Currencies, code) + 1;

    public static T Load<T>(string file) =>
        JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)));

    public User FindUser(string userName)
    {
        lock (_lock) return _users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The users whose client accounts are linked to the user's, either way round: a link joins both accounts.</summary>
    public List<User> LinkedUsers(User user)
    {
        lock (_lock) return _users.Where(u => user.Linked.Contains(u.UserName, StringComparer.OrdinalIgnoreCase) || u.Linked.Contains(user.UserName, StringComparer.OrdinalIgnoreCase)).ToList();
    }

    /// <summary>The user whose client or trading account is asked for, where the session user may use it (a linked one); else the session user.</summary>
    public User AccountUser(User user, int? accountId) =>
        LinkedUsers(user).FirstOrDefault(u => u.ClientAccountId == accountId || u.TradingAccounts.Any(a => a.TradingAccountId == accountId)) ?? user;

    /// <summary>The user of a session the REST calls carry in their Session and UserName headers.</summary>
    public User SessionUser(string userName, string session) => TryGetSession(userName, session, out _) ? FindUser(userName) : null;

    /// <summary>The user's documents, sent from the document verification page, are verified: the contract is in good order,
    /// and the client account's contract stream says it is active.</summary>
    public void VerifyDocuments(User user)
    {
        user.Nigo = false;
        SetAccountItem("CONTRACT", user.ClientAccountId, S(user.ClientAccountId), Fields(("ActiveContract", true), ("ClientAccountId", user.ClientAccountId)));
    }

    /// <summary>A two-factor token for the user; the code comes with <see cref="SendTwoFactorCode"/>.</summary>
    public string StartTwoFactor(User user)
    {
        var token = Guid.NewGuid().ToString("N");
        lock (_lock) _twoFactor[token] = (user, null);
        return token;
    }

    public bool SendTwoFactorCode(string token)
    {
        lock (_lock)
        {
            if (!_twoFactor.TryGetValue(token ?? string.Empty, out var entry)) return false;
            var code = Random.Shared.Next(100000, 1000000).ToString(CultureInfo.InvariantCulture);
            _twoFactor[token] = (entry.User, code);
            Console.WriteLine($"Two-factor code for {entry.User.UserName}: {code}");
            return true;
        }
    }

    public User VerifyTwoFactorCode(string token, string code)
    {
        lock (_lock)
            return _twoFactor.TryGetValue(token ?? string.Empty, out var entry) && entry.Code != null && entry.Code == code && _twoFactor.Remove(token)
                ? entry.User : null;
    }

    /// <summary>A new demo user with one CFD account funded with the given amount.</summary>
    public User RegisterDemoUser(string userName, string password, string firstName, string lastName, string email, decimal funds)
    {
        lock (_lock)
        {
            if (_users.Any(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase))) return null;
            var clientAccountId = _users.Max(u => u.ClientAccountId) + 1;
            var user = new User
            {
                UserName = userName, Password = password, FirstName = firstName, LastName = lastName, Email = email, Demo = true,
                ClientAccountId = clientAccountId,
                TradingAccounts = [new TradingAccount { TradingAccountId = clientAccountId * 10 + 1, Type = "CFD", Cash = funds }]
            };
            _users.Add(user);
            return user;
        }
    }

    public TradingAccount Account(User user, int tradingAccountId) =>
        user.TradingAccounts.FirstOrDefault(a => a.TradingAccountId == tradingAccountId) ?? user.TradingAccounts[0];

    public List<Order> Orders(User user) { lock (_lock) return _orders.Where(o => o.ClientAccountId == user.ClientAccountId).ToList(); }

    public List<Position> Positions(User user) { lock (_lock) return _positions.Where(p => p.ClientAccountId == user.ClientAccountId).ToList(); }

    public List<Fill> Fills(User user) { lock (_lock) return _fills.Where(f => user.TradingAccounts.Any(a => a.TradingAccountId == f.TradingAccountId)).OrderByDescending(f => f.Time).ToList(); }

    public List<PriceAlert> Alerts(User user) { lock (_lock) return _alerts.Where(a => a.ClientAccountId == user.ClientAccountId).ToList(); }

    /// <summary>
    /// A new order: a market order is filled at once at the current price (opening a position, or
    /// closing part or all of the position it names); a stop or limit order waits for the price.
    /// </summary>
    public Order PlaceOrder(User user, int tradingAccountId, int marketId, bool isBuy, OrderV2Type type, decimal quantity, decimal? level, int? positionId, Guid transactionId, bool v1 = false,
        decimal? ifDoneStop = null, decimal? ifDoneLimit = null)
    {
        var price = Price(marketId) ?? throw new ArgumentException($"Unknown market {marketId}.");
        lock (_lock)
        {
            if (positionId != null && !_positions.Any(p => p.PositionId == positionId && p.ClientAccountId == user.ClientAccountId))
                throw new ArgumentException($"Unknown position {positionId}.");
            if (quantity <= 0) throw new ArgumentException("The quantity must be above zero.");
            var order = new Order
            {
                OrderId = ++_nextId, ClientAccountId = user.ClientAccountId, TradingAccountId = Account(user, tradingAccountId).TradingAccountId,
                MarketId = marketId, IsBuy = isBuy, Type = type, Quantity = quantity, OriginalQuantity = quantity, Level = level,
                PositionId = positionId, TransactionId = transactionId, Status = OrderStatus.Accepted, V1 = v1, IfDoneStop = ifDoneStop, IfDoneLimit = ifDoneLimit
            };
            _orders.Add(order);
            if (type == OrderV2Type.Market) Execute(order, price);
            else PushOrder(order);
            return order;
        }
    }

    /// <summary>
    /// What an order would cost, sent (not kept, nothing placed) on the simulated orders' stream under its transaction id: its
    /// value at its level or at the price for its side, the commission on that value, and the total the account pays for a buy
    /// (receives for a sale).
    /// </summary>
    public void SimulateOrder(User user, int marketId, bool isBuy, OrderV2Type type, decimal quantity, decimal? level, Guid transactionId)
    {
        var price = Price(marketId) ?? throw new ArgumentException($"Unknown market {marketId}.");
        if (quantity <= 0) throw new ArgumentException("The quantity must be above zero.");
        var at = type == OrderV2Type.Market || level == null ? isBuy ? price.Offer : price.Bid : level.Value;
        AccountItemChanged?.Invoke("ORDERSSIMULATEDV2", user.ClientAccountId, Fields([
            ("market_id", marketId), ("order_direction_id", isBuy ? 1 : 2), ("quantity", quantity), ("level", at), .. Costs(quantity, at, isBuy),
            ("status_id", (int)OrderStatus.Accepted), ("order_reason_id", 1), ("client_account_id", user.ClientAccountId), ("request_id", transactionId), ("transaction_id", transactionId)]));
    }

    /// <summary>An order's value at a price, the commission on that value, and the total the account pays for a buy (receives for a sale).</summary>
    private static (string Name, object Value)[] Costs(decimal quantity, decimal at, bool isBuy)
    {
        var value = Math.Round(quantity * at, 2);
        var commission = Math.Round(value * CommissionRate, 2);
        return [("order_value", value), ("commission", commission), ("total_value", isBuy ? value + commission : value - commission)];
    }

    /// <summary>Moves a waiting order's level and/or quantity.</summary>
    public Order AmendOrder(User user, int orderId, decimal? level, decimal? quantity, Guid transactionId)
    {
        lock (_lock)
        {
            var order = WaitingOrder(user, orderId);
            order.Level = level ?? order.Level;
            order.Quantity = quantity is > 0 ? quantity.Value : order.Quantity;
            order.TransactionId = transactionId;
            order.Request = ExecutionVenueRequestType.AmendOrder;
            order.Changed = DateTime.UtcNow;
            PushOrder(order);
            return order;
        }
    }

    public Order CancelOrder(User user, int orderId, Guid transactionId)
    {
        lock (_lock)
        {
            var order = WaitingOrder(user, orderId);
            order.Status = OrderStatus.Cancelled;
            order.TransactionId = transactionId;
            order.Request = ExecutionVenueRequestType.CancelOrder;
            order.Changed = DateTime.UtcNow;
            PushOrder(order);
            return order;
        }
    }

    /// <summary>Sets (level given), keeps or cancels (level null) the stop or limit order attached to a position.</summary>
    public void SetPositionOrder(User user, int positionId, OrderV2Type type, decimal? level, Guid transactionId)
    {
        Position position;
        Order existing;
        lock (_lock)
        {
            position = _positions.FirstOrDefault(p => p.PositionId == positionId && p.ClientAccountId == user.ClientAccountId)
                       ?? throw new ArgumentException($"Unknown position {positionId}.");
            existing = _orders.FirstOrDefault(o => o.PositionId == positionId && o.Type == type && o.Status == OrderStatus.Accepted);
        }
        if (existing != null && level != null) AmendOrder(user, existing.OrderId, level, position.Quantity, transactionId);
        else if (existing != null) CancelOrder(user, existing.OrderId, transactionId);
        else if (level != null) PlaceOrder(user, position.TradingAccountId, position.MarketId, !position.IsBuy, type, position.Quantity, level, positionId, transactionId, v1: true);
    }

    public PriceAlert AddAlert(User user, int marketId, decimal target, bool rising, DateTime? expiry = null)
    {
        lock (_lock)
        {
            var alert = new PriceAlert { AlertId = ++_nextId, ClientAccountId = user.ClientAccountId, MarketId = marketId, Target = target, Rising = rising, Expiry = expiry };
            _alerts.Add(alert);
            PushAlert(alert, "Added");
            return alert;
        }
    }

    public bool UpdateAlert(User user, int alertId, decimal? target, bool? rising, bool delete, DateTime? expiry = null)
    {
        lock (_lock)
        {
            var alert = _alerts.FirstOrDefault(a => a.AlertId == alertId && a.ClientAccountId == user.ClientAccountId);
            if (alert == null) return false;
            if (delete) _alerts.Remove(alert);
            alert.Target = target ?? alert.Target;
            alert.Rising = rising ?? alert.Rising;
            if (!delete) alert.Expiry = expiry;
            alert.Triggered = false;
            PushAlert(alert, delete ? "Deleted" : "Updated");
            return true;
        }
    }

    /// <summary>The client account's margin: its trading accounts' (one currency here) summed.</summary>
    public (decimal Cash, decimal OpenPnl, decimal Margin, decimal NetEquity, decimal Tradeable) ClientAccountMargin(User user) =>
        user.TradingAccounts.Select(a => Margin(user, a.TradingAccountId))
            .Aggregate((x, y) => (x.Cash + y.Cash, x.OpenPnl + y.OpenPnl, x.Margin + y.Margin, x.NetEquity + y.NetEquity, x.Tradeable + y.Tradeable));

    /// <summary>Cash, open P&amp;L, margin and what is left to trade with, for one trading account.</summary>
    public (decimal Cash, decimal OpenPnl, decimal Margin, decimal NetEquity, decimal Tradeable) Margin(User user, int tradingAccountId)
    {
        lock (_lock)
        {
            var account = Account(user, tradingAccountId);
            var open = _positions.Where(p => p.TradingAccountId == account.TradingAccountId).ToList();
            var pnl = open.Sum(OpenPnl);
            var margin = open.Sum(PositionMargin);
            return (account.Cash, pnl, margin, account.Cash + pnl, account.Cash + pnl - margin);
        }
    }

    /// <summary>On each price tick: triggers the waiting stop/limit orders and the price alerts the price has crossed (a Bear
    /// knockout market's orders as a buy's: a Bear position's knockout level, above the price, is hit as the price rises to it).</summary>
    public void CheckTriggers(MarketPrice price)
    {
        lock (_lock)
        {
            foreach (var order in _orders.Where(o => o.MarketId == price.Market.Id && o.Status == OrderStatus.Accepted && o.Level != null).ToList())
            {
                var current = order.IsBuy ? price.Offer : price.Bid;
                var risesThrough = order.Type == OrderV2Type.Stop == (order.IsBuy || price.Market.BullBear == "Bear");
                try { if (risesThrough ? current >= order.Level : current <= order.Level) Execute(order, price); }
                catch (ArgumentException) { } // rejected: pushed with its reason
            }
            foreach (var alert in _alerts.Where(a => a.MarketId == price.Market.Id && !a.Triggered))
            {
                if (alert.Rising ? price.Bid < alert.Target : price.Bid > alert.Target) continue;
                alert.Triggered = true;
                alert.TriggeredAt = DateTime.UtcNow;
                PushAlert(alert, "Updated");
            }
            foreach (var clientAccountId in _positions.Where(p => p.MarketId == price.Market.Id).Select(p => p.ClientAccountId).Distinct().ToList())
                PushMargin(clientAccountId);
        }
    }

    private Order WaitingOrder(User user, int orderId) =>
        _orders.FirstOrDefault(o => o.OrderId == orderId && o.ClientAccountId == user.ClientAccountId && o.Status == OrderStatus.Accepted)
        ?? throw new ArgumentException($"No working order {orderId}.");

    private decimal PositionMargin(Position position) => position.Quantity * ClosePrice(position) * MarginFactor * AccountRate(position);

    private decimal ClosePrice(Position position) => position.IsBuy ? Price(position.MarketId).Bid : Price(position.MarketId).Offer;

    private decimal Pnl(Position position, decimal quantity, decimal price) => (price - position.Price) * quantity * (position.IsBuy != (Price(position.MarketId).Market.BullBear == "Bear") ? 1 : -1);

    /// <summary>An open position's P&amp;L in its account's currency, as the margin and the trade margin tell it.</summary>
    private decimal OpenPnl(Position position) => Pnl(position, position.Quantity, ClosePrice(position)) * AccountRate(position);

    /// <summary>The rate that converts a position's market's currency into its account's: its margin, open P&amp;L and realised P&amp;L
    /// are told in the account's currency.</summary>
    private decimal AccountRate(Position position) => Rate(MarketCurrency(Price(position.MarketId).Market), Currencies[CurrencyOf(position.TradingAccountId) - 1]);

    /// <summary>The currency a market is priced in: USD for an FX or a crypto market, else GBP.</summary>
    public static string MarketCurrency(Market market) => market.Tag == "FX" || market.Underlying == "Crypto" ? "USD" : "GBP";

    /// <summary>The rate that converts one currency into another, from the FX markets' start prices (markets.json), a pair that no
    /// market quotes (GBP/EUR) crossed through USD: the conversion markets are listed at these rates and the open P&amp;L is converted
    /// at them, so the app's rows, converted at the rates it holds, read as the margin does.</summary>
    public decimal Rate(string from, string to) => UsdValue(from) / UsdValue(to);

    private decimal UsdValue(string currency) => currency == "USD" ? 1 : Prices.Single(p => p.Market.Name == currency + "/USD").Market.Price;

    /// <summary>Fills an order at the current price: closes (part of) its position, or opens a new one, whose stop and limit are the
    /// order's if-done stop and limit. A cash-equity or crypto account holds no short and spends no cash it lacks: its sell closes
    /// (part of) its holding of the market, and a sell beyond the holding or a buy whose total (with its commission) is more than the
    /// cash its holdings left is rejected with its reason.</summary>
    private void Execute(Order order, MarketPrice price)
    {
        var fillPrice = order.IsBuy ? price.Offer : price.Bid;
        var account = Account(_users.First(u => u.ClientAccountId == order.ClientAccountId), order.TradingAccountId);
        var cashOnly = account.Type is "Cash Equity" or "Crypto";
        var position = _positions.FirstOrDefault(p => p.PositionId == order.PositionId) ?? (!order.IsBuy && cashOnly
            ? _positions.FirstOrDefault(p => p.TradingAccountId == order.TradingAccountId && p.MarketId == order.MarketId && p.IsBuy) : null);
        var cash = account.Cash - _positions.Where(p => p.TradingAccountId == account.TradingAccountId).Sum(p => p.Quantity * p.Price);
        order.Reason = !cashOnly ? null : !order.IsBuy ? order.Quantity > (position?.Quantity ?? 0) ? $"The sell of {order.Quantity} is more than the {position?.Quantity ?? 0} held." : null
            : (decimal)Costs(order.Quantity, fillPrice, true)[2].Value > cash ? $"The buy's total is more than the cash of {cash:0.##} {account.Currency}." : null;
        if (order.Reason != null)
        {
            order.Status = OrderStatus.Rejected;
            PushOrder(order);
            throw new ArgumentException(order.Reason);
        }
        order.Status = order.Type == OrderV2Type.Market ? OrderStatus.Closed : OrderStatus.Triggered;
        order.FillPrice = fillPrice;
        order.Changed = DateTime.UtcNow;
        var fill = new Fill
        {
            TradeId = ++_nextId, OrderId = order.OrderId, TradingAccountId = order.TradingAccountId, MarketId = order.MarketId, IsBuy = order.IsBuy,
            Price = fillPrice, TransactionId = order.TransactionId
        };
        if (position == null)
        {
            position = new Position
            {
                PositionId = order.OrderId, ClientAccountId = order.ClientAccountId, TradingAccountId = order.TradingAccountId, MarketId = order.MarketId,
                IsBuy = order.IsBuy, Quantity = order.Quantity, Price = fillPrice, TransactionId = order.TransactionId
            };
            _positions.Add(position);
            (fill.Quantity, fill.Action) = (order.Quantity, FillPositionActionType.Open);
        }
        else
        {
            fill.Quantity = Math.Min(order.Quantity, position.Quantity);
            fill.RealisedPnl = Math.Round(Pnl(position, fill.Quantity, fillPrice) * AccountRate(position), 2);
            _users.First(u => u.ClientAccountId == order.ClientAccountId).TradingAccounts.First(a => a.TradingAccountId == position.TradingAccountId).Cash += fill.RealisedPnl.Value;
            position.Quantity -= fill.Quantity;
            position.TransactionId = order.TransactionId;
            fill.Action = position.Quantity == 0 ? FillPositionActionType.FullClose : FillPositionActionType.PartClose;
            if (position.Quantity == 0)
            {
                _positions.Remove(position);
                foreach (var attached in _orders.Where(o => o.PositionId == position.PositionId && o.Status == OrderStatus.Accepted))
                {
                    attached.Status = OrderStatus.Cancelled;
                    PushOrder(attached);
                }
            }
        }
        fill.PositionId = position.PositionId;
        _fills.Add(fill);
        PushOrder(order);
        PushPosition(position);
        PushFill(fill);
        PushMargin(order.ClientAccountId);
        if (fill.Action != FillPositionActionType.Open) return;
        var user = _users.First(u => u.ClientAccountId == order.ClientAccountId);
        SetPositionOrder(user, position.PositionId, OrderV2Type.Stop, order.IfDoneStop, order.TransactionId);
        SetPositionOrder(user, position.PositionId, OrderV2Type.Limit, order.IfDoneLimit, order.TransactionId);
    }

    private string MarketName(int marketId) => Price(marketId)?.Market.Name ?? string.Empty;

    private static string S(object value) => value switch
    {
        null => string.Empty,
        DateTime time => time.ToString("o", CultureInfo.InvariantCulture),
        IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString()
    };

    private static Dictionary<string, string> Fields(params (string Name, object Value)[] fields) => fields.ToDictionary(f => f.Name, f => S(f.Value));

    private void PushOrder(Order o)
    {
        // The V1 orders table (the one normal accounts' pools follow) with the fields of its map; a V1 order goes on it only.
        SetAccountItem("ORDERS", o.ClientAccountId, S(o.OrderId), Fields(("OrderId", o.OrderId), ("TradingAccountId", o.TradingAccountId),
            ("MarketId", o.MarketId), ("CurrencyId", CurrencyOf(o.TradingAccountId)), ("Level", o.Level ?? o.FillPrice), ("Quantity", o.Quantity), ("Status", (int)o.Status)));
        if (!o.V1) PushOrderV2(o);
    }

    // A quote tells its costs at the quoted price.
    private void PushOrderV2(Order o) => SetAccountItem("ORDERSV2", o.ClientAccountId, S(o.OrderId), Fields([
        ("order_id", o.OrderId), ("market_id", o.MarketId), ("market_name", MarketName(o.MarketId)), ("order_direction_id", o.IsBuy ? 1 : 2),
        ("order_type_id", (int)o.Type), ("quantity", o.Quantity), ("level", o.Level ?? o.FillPrice), ("order_expiry_id", (int)OrderExpiryType.GTC),
        ("status_id", (int)o.Status), ("currency_id", CurrencyOf(o.TradingAccountId)), ("original_quantity", o.OriginalQuantity), ("request_id", o.TransactionId),
        ("client_account_id", o.ClientAccountId), ("transaction_id", o.TransactionId), ("fill_level", o.FillPrice), ("position_id", o.PositionId),
        ("last_changed_date_time_utc", o.Changed), ("execution_policy_id", (int)o.ExecutionPolicy),
        ("expiry_date_time_utc", o.ExecutionPolicy == ExecutionPolicyType.RequestForQuote ? o.Created + QuoteLifetime : null),
        ("request_type_id", (int)o.Request), ("reason_text", o.Reason), .. o.ExecutionPolicy == ExecutionPolicyType.RequestForQuote ? Costs(o.Quantity, o.Level.Value, o.IsBuy) : []]));

    private void PushPosition(Position p) => SetAccountItem("POSITIONSV2", p.ClientAccountId, S(p.PositionId), Fields(
        ("position_id", p.PositionId), ("market_id", p.MarketId), ("market_name", MarketName(p.MarketId)), ("direction_id", p.IsBuy ? 1 : 2),
        ("quantity", p.Quantity), ("currency_id", CurrencyOf(p.TradingAccountId)), ("original_price", p.Price), ("date_opened_utc", p.Opened),
        ("client_account_id", p.ClientAccountId), ("transaction_id", p.TransactionId)));

    private void PushFill(Fill f) => SetAccountItem("TRADESV2", ClientAccountOf(f.TradingAccountId), S(f.TradeId), Fields(
        ("Id", f.TradeId), ("TradeID", f.TradeId), ("DateTime", f.Time), ("Direction", f.IsBuy ? "Buy" : "Sell"), ("MarketID", f.MarketId),
        ("OrderId", f.OrderId), ("PositionId", f.PositionId), ("Price", f.Price), ("Quantity", f.Quantity), ("FillPrice", f.Price),
        ("TradeType", f.Action), ("Reference", f.TransactionId), ("transaction_id", f.TransactionId)));

    /// <summary>The client account's margin (its trading accounts' together, as the REST margin).</summary>
    private void PushMargin(int clientAccountId)
    {
        var user = _users.First(u => u.ClientAccountId == clientAccountId);
        var tradingAccountId = user.TradingAccounts[0].TradingAccountId;
        var m = ClientAccountMargin(user);
        SetAccountItem("CLIENTACCOUNTMARGIN", clientAccountId, S(clientAccountId), Fields(
            ("Cash", m.Cash), ("Margin", m.Margin), ("MarginIndicator", m.NetEquity == 0 ? 0 : Math.Round(m.Margin / m.NetEquity * 100, 2)),
            ("NetEquity", m.NetEquity), ("OpenTradeEquity", m.OpenPnl), ("TradeableFunds", m.Tradeable), ("PendingFunds", 0m),
            ("TradingResource", m.Tradeable), ("TotalMarginRequirement", m.Margin), ("CurrencyId", CurrencyOf(tradingAccountId)), ("CurrencyIsoCode", Account(user, tradingAccountId).Currency), ("CryptoValue", 0m), ("CryptoPnl", 0m)));
        // Each open position's margin and profit or loss (the trade-margin table, keyed by position).
        foreach (var p in _positions.Where(p => p.ClientAccountId == clientAccountId))
            SetAccountItem("TRADEMARGIN", clientAccountId, S(p.PositionId), Fields(("OrderId", p.PositionId), ("MarketId", p.MarketId),
                ("MarginRequirementConverted", PositionMargin(p)), ("MarginRequirementConvertedCurrencyId", CurrencyOf(p.TradingAccountId)),
                ("OTEConverted", OpenPnl(p)), ("OTEConvertedCurrencyId", CurrencyOf(p.TradingAccountId))));
    }

    /// <summary>An alert's row; its expiry is told as its duration in days from the day it was created (none: good till cancelled).</summary>
    private void PushAlert(PriceAlert a, string update) => SetAccountItem("PRICEALERTS", a.ClientAccountId, S(a.AlertId), Fields(
        ("StrategyId", a.AlertId), ("MarketId", a.MarketId), ("MarketName", MarketName(a.MarketId)), ("MarketRate", a.Target),
        ("Duration", a.Expiry == null ? null : (int?)(a.Expiry.Value.Date - a.Created.Date).TotalDays),
        ("DateTimeCreateUTC", a.Created), ("Trigger", a.Triggered ? "True" : "False"), ("DateTimeTriggeredUTC", a.TriggeredAt),
        ("PriceDirection", a.Rising ? "AtOrAbove" : "AtOrBelow"), ("UpdateStatus", update), ("Status", a.Triggered ? "Triggered" : "Active")));

    private int CurrencyOf(int tradingAccountId) =>
        CurrencyId(_users.SelectMany(u => u.TradingAccounts).First(a => a.TradingAccountId == tradingAccountId).Currency);

    private int ClientAccountOf(int tradingAccountId) =>
        _users.First(u => u.TradingAccounts.Any(a => a.TradingAccountId == tradingAccountId)).ClientAccountId;
}
