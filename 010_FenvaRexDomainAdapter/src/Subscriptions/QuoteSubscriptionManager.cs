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
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    /// <summary>
    /// Streams quotes into the quote subscription model; it has no snapshot step, so state comes
    /// only from live QuoteChange updates.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class QuoteSubscriptionManager : SubscriptionManagerBase<IQuoteSubscription, QuoteDTO, QuoteChange>
        , IQuoteSubscriptionManager
    {
        private readonly IQuoteLsTableSubscriptionDataFactory _quoteLsTableSubscriptionDataFactory;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Called for every streamed quote change, with the quote subscription model that the
        /// change belongs to.
        /// </summary>
        protected override void AssignValue(IQuoteSubscription entity, QuoteChange valueChange)
        {
        }
    }
}
