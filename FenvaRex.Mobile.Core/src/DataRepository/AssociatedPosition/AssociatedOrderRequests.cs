using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Models.Trade;
using MvvmCross;

namespace FenvaRex.Mobile.Core.DataRepository.AssociatedPosition
{
    /// <summary>
    /// The open position holding an associated order, as fetched by the order's Guid.
    /// </summary>
    public class FetchedAssociatedOrder
    {
        public FetchedAssociatedOrder(IPosition associatedOrderResource, IOrder order)
        {
            AssociatedOrderResource = associatedOrderResource;
            Order = order;
        }

        public IPosition AssociatedOrderResource { get; }

        public IOrder Order { get; }
    }

    /// <summary>
    /// Requests on associated orders keyed by Guid, made through the order repository's cancel.
    /// </summary>
    public static class AssociatedOrderRequests
    {
        extension(IOrderRepository orderRepository)
        {
            /// <summary>
            /// Cancels the order and returns a copy of it marked cancelled or rejected; null when the
            /// order is no longer held by an open position.
            /// </summary>
            public async Task<ITransactionResultBase> CancelOrderRequest(Guid id, OnBoardingCorrelation onBoardingCorrelation)
            {
                var tradeOrder = await orderRepository.CancelOrder((int)AssociatedOrder.ToOrderId(id),
                    onBoardingCorrelation.TradingAccountId, onBoardingCorrelation.MarketId);
                var order = (await orderRepository.TryFetchOrder(id))?.Order.Clone();
                order?.UpdateOrder(orderStatus: tradeOrder != null && tradeOrder.IsSuccessfullyCancelled ? OrderStatus.Cancelled : OrderStatus.Rejected);
                return order;
            }

            /// <summary>
            /// The open position whose stop or limit order has this id, or null.
            /// </summary>
            public async Task<FetchedAssociatedOrder> TryFetchOrder(Guid id)
            {
                var orderId = AssociatedOrder.ToOrderId(id);
                var positions = await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions();
                return positions
                    .SelectMany(position => new[] { position.StopOrder, position.LimitOrder }
                        .Where(order => order?.OrderId == orderId)
                        .Select(order => new FetchedAssociatedOrder(position, order)))
                    .FirstOrDefault();
            }
        }

        extension(ITransactionResultBase result)
        {
            /// <summary>
            /// Executed for a cancelled order, Rejected for a refused or missing one.
            /// </summary>
            public TransactionStatus Status => (result as IOrder)?.OrderStatus switch
            {
                OrderStatus.Cancelled => TransactionStatus.Executed,
                null or OrderStatus.Rejected => TransactionStatus.Rejected,
                _ => TransactionStatus.Pending
            };
        }

        public static T CopyAs<T>(this IPosition position) where T : class, IPosition => position.Clone() as T;
    }
}
