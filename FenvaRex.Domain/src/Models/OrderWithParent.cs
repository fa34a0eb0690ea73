/*
 * Pairs an order with the transaction result it came from; the order is required but the parent
 * may be null.
 */
namespace FenvaRex.Domain.Models
{
    using Interfaces;
    using Interfaces.Base;

    public class OrderWithParent : IOrderWithParent
    {
        public OrderWithParent(IOrder order, ITransactionResultBase parent)
        {
            {
                Requires.That(order != null, nameof(order), "must not be null");
            }
            Order = order;
            ParentOrder = parent;
        }

        public IOrder Order { get; }
        public ITransactionResultBase ParentOrder { get; }
    }
}
