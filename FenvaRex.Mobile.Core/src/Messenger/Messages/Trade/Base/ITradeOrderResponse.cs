namespace FenvaRex.Mobile.Core.Messenger.Messages.Trade.Base
{
    /// <summary>
    /// The response to a trade or order request, which the dealer may have to approve.
    /// </summary>
    public interface ITradeOrderResponse
    {
        bool IsApproved { set; }
    }
}
