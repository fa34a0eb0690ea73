using System;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;

/// <summary>
/// A quote asked for from the V2 ticket was turned down.
/// </summary>
public class ViewTradeTicketV2RfqRejectedMessage : MvxMessage
{
    public ViewTradeTicketV2RfqRejectedMessage(object sender, Guid? transactionId) : base(sender)
    {
        TransactionId = transactionId;
    }

    public Guid? TransactionId { get; }

    /// <summary>
    /// The quote's order update.
    /// </summary>
    public FenvaRex.Domain.ChangesNotifications.OrderV2Change Change { get; init; }
}
