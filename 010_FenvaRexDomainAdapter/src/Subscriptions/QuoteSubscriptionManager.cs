using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Extensions.Mappers.Adapter.Services;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.InternalSwitches;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Repositories.Parameters;
using FenvaRex.Domain.Repositories.Parameters.Dralelia;
using FenvaRex.Domain.Subscriptions.Parameters;
using FenvaRex.Domain.Subscriptions.Parameters.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.Converters.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Parameters;
using SOLRIRO.FenvaRex.Services.Dralelia.Parameters.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Results;
using SOLRIRO.FenvaRex.Services.Dralelia.Results.Interfaces;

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
