using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base
{
    /// <summary>
    /// A trade or order row of a market; UpdateItem refreshes it from a newer row of the same
    /// transaction.
    /// </summary>
    public interface ITransactionPO : IPOBase
    {
        long OrderId { get; }

        int MarketId { get; }

        void UpdateItem(ITransactionPO newItem, bool tryResubscribe = true);
    }
}
