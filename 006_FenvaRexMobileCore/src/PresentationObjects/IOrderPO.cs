using FenvaRex.Mobile.Core.PresentationObjects.Base;
using IOrder = FenvaRex.Domain.Models.Interfaces.IOrder;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    /// <summary>
    /// A pending order row, wrapping the domain order.
    /// </summary>
    public interface IOrderPO : ITransactionPO
    {
        IOrder Order { get; }
    }
}
