/*
 * Declares the contract for a collection of orders and the positions behind them. Orders and
 * positions are added or cleared, then read back sorted or grouped, and position values are
 * refreshed asynchronously. Trade-margin and position-change subscriptions each have a matching
 * subscribe and unsubscribe call.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Models.Interfaces.Aggregates
{
    public interface IActiveOrdersAggregate : ISubscriptionEquivalentComparer<IActiveOrdersAggregate>
    {   
        bool HasAnyOpenPositions { get; }
        IPositionsAggregate SourceOfTruthPositionAggregate { get; }

        void AddOrder(IOrder order);
        void AddPosition(IPosition position);
        void AddPositions(IEnumerable<IPosition> positions);
        void ClearPositions();
        Task GetLatestValuesForPositions();
        IList<IOrder> GetSortedOrders();
        IList<IPositionsAggregate> GetPositions();
        void SubscribeForTradeMarginSubscription();
        void UnsubscribeForTradeMarginSubscription();
        void SubscribeForPositionsChanges();
        void UnsubscribeForPositionsChanges();
        void InvokeValueChange(TradeMarginChange change);
    }
}
