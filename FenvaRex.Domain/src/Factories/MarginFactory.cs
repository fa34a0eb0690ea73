using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
namespace FenvaRex.Domain.Factories
{
    #region

    using System;
    using System.Runtime.CompilerServices;
    
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Services.Interfaces;
    using FenvaRex.Domain.Values;

    #endregion

    /// <summary>
    ///     Creates Margin Instances
    /// </summary>
    public class MarginFactory : IMarginFactory
    {
        #region Fields

        /// <summary>
        /// The client account margin subscription manager.
        /// </summary>
        private readonly IClientAccountMarginSubscriptionManager _clientAccountMarginSubscriptionManager;

        /// <summary>
        ///     The money factory
        /// </summary>
        private readonly IMoneyFactory _moneyFactory;

        /// <summary>
        /// The _time span provider.
        /// </summary>
        private readonly ITimeSpanProvider _timeSpanProvider;
        
        /// <summary>
        /// Margin instances combine client account margin subscriptions with amounts created by the
        /// money factory. The time span provider and task factory are the same scheduling pair
        /// passed to the other subscription factories, so changing them changes the timing of
        /// margin updates as well.
        /// </summary>
        private readonly ITaskFactory _taskFactory;

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="MarginFactory"/> class.
        /// </summary>
        /// <param name="clientAccountMarginSubscriptionManager">
        /// The client account margin subscription manager.
        /// </param>
        /// <param name="moneyFactory">
        /// The money factory.
        /// </param>
        /// <param name="timeSpanProvider">
        /// The time Span Provider.
        /// </param>
        /// <param name="taskFactory">
        /// The task Factory.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarginFactory(
            IClientAccountMarginSubscriptionManager clientAccountMarginSubscriptionManager, 
            IMoneyFactory moneyFactory,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _clientAccountMarginSubscriptionManager = clientAccountMarginSubscriptionManager;
            _moneyFactory = moneyFactory;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }

        #endregion Constructors
    

        public IMargin Create(string currencyIso, decimal cash, decimal marginIndicator, decimal netEquity, decimal openTradeEquity, decimal tradeableFunds, decimal pendingFunds, decimal tradingResource, decimal totalMarginRequirement, int currencyId, decimal marginValue, decimal cryptoValue, decimal cryptoPnl)
        {
            Money Amount(decimal value) => _moneyFactory.Create(value, currencyId);
            return new Margin(_clientAccountMarginSubscriptionManager, Amount(cash), marginIndicator, Amount(netEquity), Amount(openTradeEquity),
                Amount(tradeableFunds), pendingFunds, Amount(tradingResource), Amount(totalMarginRequirement), Amount(marginValue),
                Amount(cryptoValue), Amount(cryptoPnl), Amount(0), _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        }

        /// <summary>
        /// An empty margin is all zeros and not yet initialized.
        /// </summary>
        public IMargin CreateEmpty()
        {
            var zero = _moneyFactory.CreateZero();
            return new Margin(_clientAccountMarginSubscriptionManager, zero, 0, zero, zero, zero, 0, zero, zero, zero, zero, zero, zero,
                _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay), false);
        }
    }
}
