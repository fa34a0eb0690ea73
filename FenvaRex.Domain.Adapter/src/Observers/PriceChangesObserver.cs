/*
 * Sends price changes for an entity id to its subscribers. The base class handles subscriber
 * bookkeeping and maps PriceDTO to PriceChange. The only part added here is the subscription data:
 * the factory's callback routes each incoming price DTO into ValueUpdated under the entity id it
 * was created for.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models;
using MapsterMapper;
using System.Reactive.Subjects;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace FenvaRex.Domain.Adapter.Observers
{
    [SingleInstanceIoCRegistration(false)]
    public class PriceChangesObserver : LsMessagesObserverBase<PriceDTO, PriceChange>
    {
        /// <summary>
        /// Factory for the price subscription data used per entity.
        /// </summary>
        private readonly IPriceLsTableSubscriptionDataFactory _dataFactory;

        public PriceChangesObserver(IStreamingClient streamingClient, IMapper mapper, IPriceLsTableSubscriptionDataFactory dataFactory)
            : base(streamingClient, mapper)
        {
            _dataFactory = dataFactory;
        }

        /// <summary>
        /// The base class calls this only when an observer id is new for that entity. The captured
        /// entityId ties every update from this subscription to that entity's subscribers.
        /// </summary>
        protected override ILsTableSubscriptionData CreateSubscriptionData(int entityId) =>
            _dataFactory.Create(entityId, dto => ValueUpdated(entityId, dto));
    }
}
