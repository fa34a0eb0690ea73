// Stand-in for the trading platform's request-for-quote service: a quote is a market order held
// pending at the price quoted when it was asked for; trading against it fills it at that price.
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace TradingServer;

public partial class TradingState
{
    public static readonly TimeSpan QuoteLifetime = TimeSpan.FromSeconds(20);

    /// <summary>A quote to buy at the offer or sell at the bid now; it is pushed as a pending order under the request's transaction id.</summary>
    public Order RequestQuote(User user, int tradingAccountId, int marketId, bool isBuy, decimal quantity, Guid transactionId)
    {
        var price = Price(marketId) ?? throw new ArgumentException($"Unknown market {marketId}.");
        if (quantity <= 0) throw new ArgumentException("The quantity must be above zero.");
        lock (_lock)
        {
            var quote = new Order
            {
                OrderId = ++_nextId, ClientAccountId = user.ClientAccountId, TradingAccountId = Account(user, tradingAccountId).TradingAccountId,
                MarketId = marketId, IsBuy = isBuy, Type = OrderV2Type.Market, Quantity = quantity, OriginalQuantity = quantity,
                Level = isBuy ? price.Offer : price.Bid, TransactionId = transactionId, Status = OrderStatus.Pending,
                ExecutionPolicy = ExecutionPolicyType.RequestForQuote
            };
            _orders.Add(quote);
            PushOrder(quote);
            return quote;
        }
    }

    /// <summary>Fills a live quote at its price (the price traded against must be the quoted one); an expired quote is cancelled.</summary>
    public Order TradeAgainstQuote(User user, long quoteId, decimal? level, Guid transactionId)
    {
        lock (_lock)
        {
            var quote = _orders.FirstOrDefault(o => o.OrderId == quoteId && o.ClientAccountId == user.ClientAccountId && o.Status == OrderStatus.Pending)
                        ?? throw new ArgumentException($"No quote {quoteId}.");
            quote.TransactionId = transactionId;
            quote.ExecutionPolicy = ExecutionPolicyType.TradeAgainstQuote;
            if (DateTime.UtcNow - quote.Created > QuoteLifetime)
            {
                quote.Status = OrderStatus.Cancelled;
                PushOrder(quote);
                throw new ArgumentException("The quote has expired.");
            }
            if (level != null && level != quote.Level) throw new ArgumentException("The price is not the quoted one.");
            Execute(quote, Price(quote.MarketId) with { Bid = quote.Level.Value, Offer = quote.Level.Value });
            return quote;
        }
    }

    /// <summary>Closes a position against a live quote asked for the other way in its market: the quote fills at its price against the position.</summary>
    public Order CloseAgainstQuote(User user, long quoteId, int positionId, Guid transactionId)
    {
        lock (_lock)
        {
            var quote = _orders.FirstOrDefault(o => o.OrderId == quoteId && o.ClientAccountId == user.ClientAccountId && o.Status == OrderStatus.Pending)
                        ?? throw new ArgumentException($"No quote {quoteId}.");
            var position = _positions.FirstOrDefault(p => p.PositionId == positionId && p.ClientAccountId == user.ClientAccountId)
                           ?? throw new ArgumentException($"Unknown position {positionId}.");
            if (position.MarketId != quote.MarketId || position.IsBuy == quote.IsBuy) throw new ArgumentException($"The quote {quoteId} does not close position {positionId}.");
            quote.PositionId = position.PositionId;
            return TradeAgainstQuote(user, quoteId, null, transactionId);
        }
    }
}
