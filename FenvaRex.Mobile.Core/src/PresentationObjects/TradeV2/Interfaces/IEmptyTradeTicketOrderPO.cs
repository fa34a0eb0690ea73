using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// A titled placeholder shown among the order types when none can be placed.
    /// </summary>
    public interface IEmptyTradeTicketOrderPO : ITextSourceHolder
    {
    }
}
