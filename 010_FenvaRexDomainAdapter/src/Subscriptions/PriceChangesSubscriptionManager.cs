using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    /// <summary>
    /// Streams prices into the IMarket model, seeding it from a snapshot and then applying each
    /// PriceChange; it holds no user repository.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class PriceChangesSubscriptionManager : SubscriptionManagerWithSnapshotsBase<IMarket, PriceDTO
            , PriceChange>,
        IPriceChangesSubscriptionManager
    {
        private readonly IPriceLsTableSubscriptionDataFactory _priceLsTableSubscriptionDataFactory;



        /// <summary>
        /// Runs once with the snapshot price, so the market has a value before the first live
        /// change.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IMarket entity)
        {
        }

        /// <summary>
        /// Applies one streamed price change to the market after the snapshot has been applied.
        /// </summary>
        protected override void AssignValue(IMarket entity, PriceChange valueChange)
        {
        }
    }
}
