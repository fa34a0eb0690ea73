/*
 * A subscription to AlertStateChange values whose entity is a price alerts aggregate, not the
 * subscription itself.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models.Subscriptions.Interfaces
{
    public interface IPriceAlertsAggregatePriceAlertSubscription : ISubscription<IPriceAlertsAggregate, AlertStateChange>
    {

    }
}
