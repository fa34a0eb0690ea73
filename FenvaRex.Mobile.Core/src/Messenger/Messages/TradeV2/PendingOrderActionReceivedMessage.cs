/*
 * An immutable message that carries one further change of a pending order, with its transaction
 * type, whether it was handled, a reason, and whether the request was rejected; each value is set
 * once in the constructor and is read-only after that.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Mobile.Core.Enums;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;

/// <summary>
/// A further change of a pending order whose first change was already answered.
/// </summary>
public class PendingOrderActionReceivedMessage : MvxMessage
{
    /// <summary>
    /// Nothing is checked here, so a null change or reason is stored as given.
    /// </summary>
    public PendingOrderActionReceivedMessage(object sender, TransactionTypeV2 transactionType, OrderV2Change change, bool isHandled, string reason,
        bool requestIsRejected) : base(sender)
    {
        TransactionType = transactionType;
        Change = change;
        IsHandled = isHandled;
        Reason = reason;
        RequestIsRejected = requestIsRejected;
    }

    public TransactionTypeV2 TransactionType { get; }

    public OrderV2Change Change { get; }

    public bool IsHandled { get; }

    public string Reason { get; }

    public bool RequestIsRejected { get; }
}
