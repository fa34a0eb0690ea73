using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// The cost summary of an order on the V2 trade ticket; Reset brings back its default values.
    /// </summary>
    public interface IOrderSummaryV2PO : IPOBase
    {
        ICiObservableCollection<IOrderSummaryItemPO> SummaryItems { get; }

        bool IsEstimatedValueTitleVisible { get; }

        void Reset();
    }
}
