using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// One labelled value line of an order's cost summary.
    /// </summary>
    public interface IOrderSummaryItemPO : IPOBase
    {
        string Value { get; set; }
    }
}
