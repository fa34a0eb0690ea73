namespace FenvaRex.Domain.Factories
{
    #region

    using System;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Calculators.Interfaces;
    using FenvaRex.Domain.ChangesNotifications;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.Observers;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Models.Aggregates;
    using FenvaRex.Domain.Repositories.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;

    using SOLRIRO.FenvaRex.Common;
    #endregion

    /// <summary>
    ///     Factory for creating a Market object
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class MarketFactory : IMarketFactory
    {
        #region Fields

        /// <summary>
        /// The price changes subscription manager
        /// </summary>
        private readonly IPriceChangesSubscriptionManager _priceChangesSubscriptionManager;

        /// <summary>
        ///     The _distance calculator.
        /// </summary>
        private readonly IDistanceCalculator _distanceCalculator;

        /// <summary>
        /// The _knockout price calculator.
        /// </summary>
        private readonly IKnockoutPriceCalculator _knockoutPriceCalculator;

        /// <summary>
        /// The _market price factory.
        /// </summary>
        private readonly IMarketPriceFactory _marketPriceFactory;

        /// <summary>
        /// The _price observer.
        /// </summary>
        private readonly IChangesObserver<PriceChange> _priceObserver;

        /// <summary>
        ///     The _time span provider.
        /// </summary>
        private readonly ITimeSpanProvider _timeSpanProvider;

        /// <summary>
        /// The _user repository.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The task Factory.
        /// </summary>
        private readonly ITaskFactory _taskFactory;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="MarketFactory" /> class.
        /// </summary>
        /// <param name="priceChangesSubscriptionManager">
        /// The price Changes Subscription Manager.
        /// </param>
        /// <param name="distanceCalculator">
        /// The distance calculator.
        /// </param>
        /// <param name="timeSpanProvider">
        /// The time span provider.
        /// </param>
        /// <param name="knockoutPriceCalculator">
        /// The knockout price calculator.
        /// </param>
        /// <param name="userRepository">
        /// The user repository.
        /// </param>
        /// <param name="taskFactory">
        /// The task Factory.
        /// </param>
        /// <param name="marketPriceFactory">
        /// The market Price Factory.
        /// </param>
        /// <param name="priceObserver">
        /// The price Observer.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketFactory(
            IPriceChangesSubscriptionManager priceChangesSubscriptionManager,
            IDistanceCalculator distanceCalculator,
            ITimeSpanProvider timeSpanProvider,
            IKnockoutPriceCalculator knockoutPriceCalculator,
            IUserRepository userRepository,
            ITaskFactory taskFactory,
            IMarketPriceFactory marketPriceFactory,
            IChangesObserver<PriceChange> priceObserver)
        {
            
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [market has been created].
        /// </summary>
        public event EventHandler<int> MarketHasBeenCreated;

        #endregion
    }
}
