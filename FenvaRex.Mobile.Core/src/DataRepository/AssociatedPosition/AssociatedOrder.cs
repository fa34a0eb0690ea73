using System;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.DataRepository.AssociatedPosition
{
    /// <summary>
    /// A stop or limit order attached to an open position, keyed by a Guid that carries the order's id.
    /// </summary>
    public class AssociatedOrder
    {
        public AssociatedOrder(IOrder order, int tradingAccountId)
        {
            Order = order;
            TradingAccountId = tradingAccountId;
        }

        public IOrder Order { get; }

        public int TradingAccountId { get; }

        public Guid OrderId => ToGuid(Order.OrderId);

        public static Guid ToGuid(long orderId)
        {
            var bytes = new byte[16];
            BitConverter.GetBytes(orderId).CopyTo(bytes, 0);
            return new Guid(bytes);
        }

        public static long ToOrderId(Guid id) => BitConverter.ToInt64(id.ToByteArray(), 0);
    }
}
