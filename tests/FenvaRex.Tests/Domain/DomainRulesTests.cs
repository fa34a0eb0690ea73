using FenvaRex.Domain.Calculators;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Converters;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Utilities;
using FenvaRex.Domain.Validators.Transaction;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Tests.Adapter;
using FluentValidation;
using OrderV2Type = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type;

namespace FenvaRex.Tests.Domain;

public class DomainRulesTests
{
    /// <summary>
    /// A price-formatted decimal whose superscript part is always empty.
    /// </summary>
    private record Dec(decimal Value, string FormattedValue) : IPriceFormattedDecimal
    {
        public string FormattedSuperscriptValue => "";
    }

    private class Fdf : IFormattedDecimalFactory
    {
        /// <summary>
        /// Formats with "F" plus the decimal places, taking a null value as 0 and null places as 0
        /// decimals, so Create(2, 0) gives "2"; CreatePrice ignores its last argument, and a
        /// knockout price always has 2 decimals.
        /// </summary>
        public IFormattedDecimal Create(decimal? v, int? p, bool t = false) => new Dec(v ?? 0, (v ?? 0).ToString("F" + (p ?? 0)));
        public IFormattedDecimal CreatePrice(decimal? v, int? p, int? f) => Create(v, p);
        public IFormattedDecimal CreateKnockoutPrice(decimal? v, decimal? k, IMarket m) => Create(v, 2);
    }

    private record Ccy(int Id, string ISO) : ICurrency
    {
        public string Description => ISO;
        public int DecimalDigits => 2;
        public string Symbol => ISO;
        public string ShortSymbol => ISO;
        public bool Equals(ICurrency other) => other?.Id == Id;
    }

    /// <summary>
    /// One object serves three interfaces. Find by id gives GBP for 2 and USD otherwise, and the
    /// account and profit-and-loss currencies are always GBP. The only rate is from 1 to 2, at 0.5;
    /// every other pair gives null.
    /// </summary>
    private class Currencies : ICurrencyRepository, IFxConversionRepository, ITimeSpanProvider
    {
        public ICurrency Find(int id) => new Ccy(id, id == 2 ? "GBP" : "USD");
        public ICurrency Find(string iso) => new Ccy(iso == "GBP" ? 2 : 1, iso);
        public ICurrency FindAccountCurrency() => Find(2);
        public ICurrency FindProfitAndLossCurrency(IMarket market) => Find(2);
        public void Clear() { }
        public decimal? Find(int from, int to, Direction direction) => from == 1 && to == 2 ? 0.5m : null;
        public TimeSpan GetTimeSpanFor(TimeSpanType type) => TimeSpan.Zero;
    }

    /// <summary>
    /// Hedging is never selected, so only the market, quantity and direction affect the quantity
    /// check.
    /// </summary>
    private class Props : ITransactionProperties
    {
        public IMarket Market { get; init; }
        public decimal? Quantity { get; init; }
        public Direction Direction { get; init; }
        public bool IsHedgeSelected => false;
    }

    private static readonly Fdf Formatter = new();

    private static MarketPrice Price(decimal offer, decimal bid) => new(1, offer, bid, 4, null,
        new SpreadCalculatorFactory().Create(1, 10000, 4, MarketUnderlyingType.FX), Formatter,
        new NonForexDistanceAwayCalculator(1, 10000, 1, new PipPointsCalculator(null, new PricePointsConverter()), Formatter));

    /// <summary>
    /// The defaults give a minimum size of 1, a maximum of 500, a long maximum of 0 and a short
    /// maximum of 100, the limits the quantity theory is traced against.
    /// </summary>
    private static Market NewMarket(decimal? webMinSize = 1, decimal? maxSize = 500, decimal? maxLongSize = 0, decimal? maxShortSize = 100,
        decimal? incrementSize = null, decimal betPer = 1, MarketSettingsType settings = MarketSettingsType.CFD) =>
        new(null, null, TimeSpan.Zero, new DistanceCalculator(), new FenvaRex.Domain.Values.MarketId(1), "EUR/USD", null, null, betPer, 10000, 4,
            "FX", MarketUnderlyingType.FX, settings, webMinSize, maxSize, maxLongSize, maxShortSize, 1, null, 1, null, DistanceUnits.Points,
            false, false, null, DistanceUnits.Points, MarketType.Ordinary, 1, null, false, true, null, incrementSize, false, null, 0, "", null,
            null, null, null, "", null, null, null, null, null);

    [Fact]
    public void Price_update_moves_prices_sets_direction_and_spread_and_applies_quote_adjustments()
    {
        var price = Price(1.2000m, 1.1998m);

        price.Update(new PriceChange { Offer = 1.2003m, Bid = 1.1997m, Origin = Origin.Snapshot });
        price.SetAdjustmentsToPricing(0.0002m, -0.0001m);

        // The offer rose from 1.2000 to 1.2003, so buy is Up; the bid fell from 1.1998 to 1.1997,
        // so sell is Down; the spread of 0.0006 is shown as "6.0".
        Assert.Equal(PriceState.Up, price.BuyPriceState);
        Assert.Equal(PriceState.Down, price.SellPriceState);
        Assert.Equal("6.0", price.Spread.FormattedValue);
        // The adjustments set after the update are added to the streamed prices: 1.2003 + 0.0002 =
        // 1.2005 and 1.1997 - 0.0001 = 1.1996.
        Assert.Equal(1.2005m, price.GetPriceForDirection(Direction.Buy));
        Assert.Equal(1.1996m, price.GetPriceForDirection(Direction.Sell));
    }

    [Fact]
    public void Each_streamed_price_update_sets_direction_spread_and_range()
    {
        var price = Price(1.2000m, 1.1998m);

        price.Update(new PriceChange { Offer = 1.2003m, Bid = 1.1997m, High = 1.2100m, Low = 1.1900m, Origin = Origin.DraleLia });
        price.Update(new PriceChange { Offer = 1.2001m, Bid = 1.1999m, High = 1.2200m, Low = 1.1800m, Origin = Origin.DraleLia });

        // Each state is against the previous update: the offer fell from 1.2003 to 1.2001 and the
        // bid rose from 1.1997 to 1.1999, and the spread of 0.0002 is shown as "2.0".
        Assert.Equal((PriceState.Down, PriceState.Up), (price.BuyPriceState, price.SellPriceState));
        // High and low are the second change's values, which both lie outside the first change's
        // range.
        Assert.Equal(("2.0", 1.2200m, 1.1800m), (price.Spread.FormattedValue, price.High.Value, price.Low.Value));
    }

    /// <summary>A streamed account margin change: the margin takes every figure the change carries.</summary>
    [Fact]
    public void A_streamed_margin_change_updates_every_figure_it_carries()
    {
        var money = new MoneyFactory(new Currencies());
        // The initial figures are never asserted; only the values after the change are checked.
        var margin = new MarginFactory(null, money, new Currencies(), null).Create("GBP", 1000, 5, 1000, 0, 900, 0, 900, 100, 2, 100, 0, 0);
        Money Gbp(decimal value) => money.Create(value, "GBP");

        margin.InvokeValueChange(new ClientAccountMarginChange(8, Gbp(1480), Gbp(-20), Gbp(1360), Gbp(120), Gbp(1500.5m), Gbp(0), Gbp(0),
            0, Gbp(1360), Gbp(120)));

        // The change's unique arguments line up with the expected figures: 8 is the margin
        // indicator, 1480 the net equity, -20 the open trade equity and 1500.5 the cash.
        Assert.Equal((1500.5m, 1480m, 1360m, 1360m, 120m, 8m, -20m, 120m),
            (margin.Cash.Value, margin.NetEquity.Value, margin.TradeableFunds.Value, margin.TradingResource.Value,
                margin.TotalMarginRequirement.Value, margin.MarginIndicator, margin.OpenTradeEquity.Value, margin.MarginValue.Value));
    }

    [Fact]
    public void Position_profit_and_loss_follows_direction_and_converts_to_account_currency()
    {
        var ccy = new Currencies();
        var money = new MoneyFactory(ccy);
        var converter = new PnLCurrencyConverter(null, ccy, money, ccy);
        var pnlFactory = new PositionPnLCalculatorFactory(new PositionPnLCalculator(null, converter),
            new CryptoPositionPnLCalculator(money), new CashEquityPositionPnLCalculator(null, converter), null);
        var positions = new PositionFactory(pnlFactory, Formatter, money, ccy, null);
        var market = NewMarket();
        // Both positions open at 100 with the same quantity, and only the direction differs
        // between them.
        IPosition Open(Direction direction) => positions.Create(market, OrderV2Type.Market, 7, Formatter.Create(2, 0),
            Formatter.Create(100, 0), Formatter.Create(100, 0), direction, direction, DateTime.UtcNow, null, null, false, PositionMethod.LongOrShortOnly);

        var buy = Open(Direction.Buy).CalculateProfitAndLoss(110);
        var sell = Open(Direction.Sell).CalculateProfitAndLoss(110);

        Assert.Equal((10m, "GBP"), (buy.Value, buy.Currency.ISO));
        Assert.Equal(-10m, sell.Value);
    }

    [Theory]
    [InlineData(null, Direction.Buy, "")]
    [InlineData("0.5", Direction.Buy, "too low")]
    [InlineData("600", Direction.Buy, "too high")]
    [InlineData("200", Direction.Sell, "too high")]
    [InlineData("200", Direction.Buy, null)]
    public void Order_quantity_is_checked_against_market_minimum_and_direction_maximum(string quantity, Direction direction, string error)
    {
        // Traced against NewMarket's defaults: null gives one error with an empty message, 0.5 is
        // below the minimum of 1, 600 is above the maximum of 500, and a sell of 200 is above the
        // short maximum of 100. A buy of 200 passes, so the long maximum of 0 does not limit a buy
        // here.
        var props = new Props { Market = NewMarket(), Quantity = quantity == null ? null : decimal.Parse(quantity), Direction = direction };
        var validator = new InlineValidator<Props>();
        validator.RuleFor(p => p.Quantity).SetValidator(new QuantityValidator<Props>(props, () => "too low", () => "too high"));

        var result = validator.Validate(props);

        Assert.Equal(error, result.Errors.SingleOrDefault()?.ErrorMessage);
    }

    [Fact]
    public void Market_decimals_come_from_increment_size_spread_setting_and_bet_per()
    {
        // A size increment of 0.010 gives 2 decimals, so its trailing zero does not count; with
        // Spread settings, 0.5 also gives 2.
        Assert.Equal(2, NewMarket(incrementSize: 0.010m).QuantityDecimalPlaces);
        Assert.Equal(2, NewMarket(incrementSize: 0.5m, settings: MarketSettingsType.Spread).QuantityDecimalPlaces);
        // The knockout decimals follow betPer: 0.0010 gives 3 and 1 gives 1.
        Assert.Equal(3, NewMarket(betPer: 0.0010m).KnockoutLevelDecimalPlaces);
        Assert.Equal(1, NewMarket(betPer: 1m).KnockoutLevelDecimalPlaces);
    }

    /// <summary>A streamed trade margin carries the position it is for: it moves that position's profit and loss, not the others on its market.</summary>
    [Fact]
    public void ATradeMarginChangeMovesOnlyThePositionItNames()
    {
        EventHandler<TradeMarginChange> margin = null;
        // The fake keeps the handler that the factory adds to OnValueChanged, so the test can
        // raise a trade margin change itself.
        var subscription = Fake<FenvaRex.Domain.Models.Subscriptions.Interfaces.IActiveOrdersAggregateTradeMarginSubscription>.Of((m, a) =>
            m.Name == "add_OnValueChanged" ? margin = (EventHandler<TradeMarginChange>)a[0] : null);
        var eurUsd = Fake<IMarket>.Of((m, _) => m.Name switch { "get_Id" => 7, "get_IsSpotFX" => true, "get_MarketType" => MarketType.Ordinary, _ => null });
        var updated = new List<long>();
        IPosition Position(long id) => Fake<IPosition>.Of((m, a) =>
        {
            // Only the UpdateProfitAndLoss overload that takes a single TradeMarginChange is
            // recorded.
            if (m.Name == "UpdateProfitAndLoss" && a is [TradeMarginChange]) updated.Add(id);
            return m.Name switch { "get_Market" => eurUsd, "get_OrderId" => id, _ => null };
        });
        new ActiveOrdersFactory(Fake<FenvaRex.Domain.Interfaces.SubscriptionsManagers.ITradeMarginChangesSubscriptionManager>.Of((_, _) => subscription),
            new PositionsAggregateFactory(null), null, null, null).Create([], [Position(1), Position(2)]);

        // Both positions are on market 7, and the change names order 2, so only position 2 may be
        // updated.
        margin(null, new TradeMarginChange { MarketId = 7, OrderId = 2 });

        Assert.Equal([2L], updated);
    }
}
