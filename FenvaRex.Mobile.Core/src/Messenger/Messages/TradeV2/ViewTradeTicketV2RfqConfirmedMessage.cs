using System;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;

/// <summary>
/// A quote asked for from the V2 ticket has come: its price and id, under the transaction id it was
/// asked for with.
/// </summary>
public class ViewTradeTicketV2RfqConfirmedMessage : MvxMessage
{
    public ViewTradeTicketV2RfqConfirmedMessage(object sender, decimal? price, Guid? orderTransactionId, long quoteId, Guid? transactionId) : base(sender)
    {
        Price = price;
        OrderTransactionId = orderTransactionId;
        QuoteId = quoteId;
        TransactionId = transactionId;
    }

    public decimal? Price { get; }

    public Guid? OrderTransactionId { get; }

    public long QuoteId { get; }

    public Guid? TransactionId { get; }

    /// <summary>
    /// The quote's order update.
    /// </summary>
    public FenvaRex.Domain.ChangesNotifications.OrderV2Change Change { get; init; }
}
