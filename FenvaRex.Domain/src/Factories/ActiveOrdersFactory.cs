namespace FenvaRex.Domain.Factories
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Extensions;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Models.Aggregates;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;
    using FenvaRex.Domain.Repositories.Interfaces;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Values;

    #endregion

    /// <summary>
    /// The active orders factory.
    /// </summary>
    public class ActiveOrdersFactory : IActiveOrdersFactory
    {

        #region Fields

        /// <summary>
        /// The _trade margin changes subscription manager.
        /// </summary>
        private readonly ITradeMarginChangesSubscriptionManager _tradeMarginChangesSubscriptionManager;

        /// <summary>
        /// The _positions aggregate factory.
        /// </summary>
        private readonly IPositionsAggregateFactory _positionsAggregateFactory;

        /// <summary>
        /// The _user repository.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The _time span provider.
        /// </summary>
        private readonly ITimeSpanProvider _timeSpanProvider;

        /// <summary>
        /// The task Factory.
        /// </summary>
        private readonly ITaskFactory _taskFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveOrdersFactory"/> class.
        /// </summary>
        /// <param name="timeSpanProvider">
        /// The time Span Provider.
        /// </param>
        /// <param name="tradeMarginChangesSubscriptionManager">
        /// The trade Margin Changes Subscription Manager.
        /// </param>
        /// <param name="positionsAggregateFactory">
        /// The positions Aggregate Factory.
        /// </param>
        /// <param name="userRepository">
        /// The user Repository.
        /// </param>
        /// <param name="taskFactory">
        /// The task Factory.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActiveOrdersFactory(
            ITradeMarginChangesSubscriptionManager tradeMarginChangesSubscriptionManager,
            IPositionsAggregateFactory positionsAggregateFactory, 
            IUserRepository userRepository,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _tradeMarginChangesSubscriptionManager = tradeMarginChangesSubscriptionManager;
            _positionsAggregateFactory = positionsAggregateFactory;
            _userRepository = userRepository;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }

        #endregion

        public IActiveOrdersAggregate Create(IList<IOrder> orders, IList<IPosition> positions)
        {
            var activeOrdersAggregate = new ActiveOrdersAggregate(_tradeMarginChangesSubscriptionManager,
                _positionsAggregateFactory, _userRepository, _timeSpanProvider, _taskFactory);
            foreach (IOrder order in orders)
                activeOrdersAggregate.AddOrder(order);
            activeOrdersAggregate.AddPositions(positions);
            return activeOrdersAggregate;
        }
    }
}
