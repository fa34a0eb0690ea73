using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using IOrder = FenvaRex.Domain.Models.Interfaces.IOrder;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    /// <summary>
    /// A pending order row, wrapping the domain order; the list's view holders subscribe it while it shows.
    /// </summary>
    public interface IOrderPO : ITransactionPO, ISubscriber
    {
        IOrder Order { get; }
    }
}
