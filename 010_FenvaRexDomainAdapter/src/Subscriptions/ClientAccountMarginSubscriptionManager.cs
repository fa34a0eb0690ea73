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
    /// Streams account margin updates and applies each ClientAccountMarginChange to the IMargin
    /// model built from ClientAccountMarginDTO data.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class ClientAccountMarginSubscriptionManager : SubscriptionManagerBase<IMargin, ClientAccountMarginDTO,
            ClientAccountMarginChange>
        , IClientAccountMarginSubscriptionManager
    {
        private readonly IClientAccountMarginLsTableSubscriptionDataFactory
            _clientAccountMarginLsTableSubscriptionDataFactory;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Called for every streamed margin change; the given entity is the model that the change
        /// belongs to.
        /// </summary>
        protected override void AssignValue(IMargin entity, ClientAccountMarginChange valueChange)
        {
        }
    }
}
