namespace FenvaRex.Domain.Models.Aggregates
{
    #region

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using FenvaRex.Domain.ChangesNotifications;
    using FenvaRex.Domain.ChangesNotifications.Interfaces;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;

    #endregion

    /// <summary>
    ///     Positions Aggregate
    /// </summary>
    public class PositionsAggregate : IPositionsAggregate
    {
        #region Fields

        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        private readonly object _subscriptionLock;

        private readonly decimal? _initialPrice;
        private IPositionChange _lastChange;
        private bool _subscribed;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionsAggregate"/> class.
        /// </summary>
        /// <param name="market">
        /// The market.
        /// </param>
        /// <param name="positions">
        /// The positions.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionsAggregate(
            IFormattedDecimalFactory formattedDecimalFactory,
            IMarket market,             
            IEnumerable<IPosition> positions)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
            _subscriptionLock = new object();
            Market = market;
            Positions = positions.ToList();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        #region Public

        /// <summary>
        ///     Gets the Market
        /// </summary>
        /// <value>
        ///     The Market
        /// </value>
        public IMarket Market { get; }

        public IList<IPosition> Positions { get;  }

        public decimal? KnockoutLevel => Positions.FirstOrDefault()?.KnockoutLevel;

        public Money ProfitAndLossValue => Sum(position => position.LastValue?.ProfitAndLoss ?? default);

        public Money QuoteProfitAndLossValue => Sum(position => position.LastValue?.QuoteProfitAndLoss ?? default);

        public IFormattedDecimal OpenPrice => _formattedDecimalFactory.CreatePrice(
            Positions.Sum(position => position.OpenPrice.Value * position.Quantity.Value) / Positions.Sum(position => position.Quantity.Value),
            Market.PriceDecimalPlaces, Market.FractionalPipSuperscriptIndex);

        public IFormattedDecimal Quantity => _formattedDecimalFactory.Create(Positions.Sum(position => position.Quantity.Value), Market.QuantityDecimalPlaces);

        public Direction OrderDirection => Positions.First().Direction;

        public Direction CloseOrderDirection => OrderDirection == Direction.Buy ? Direction.Sell : Direction.Buy;

        public Money Margin => Sum(position => position.LastValue?.Margin ?? default);

        public IFormattedDecimal CurrentPrice => Positions.First().GetCurrentPrice(Market.GetPriceForDirection(CloseOrderDirection));

        public MarketStatusSummary MarketStatusSummary => Market.MarketPrice.MarketStatusSummary;

        public bool IsSingle => Positions.Count == 1;

        public bool IsOneDirection => Positions.Select(position => position.Direction).Distinct().Count() == 1;

        #endregion

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Sets the adjustments from quote.
        /// </summary>
        /// <param name="bidAdjustment">The bid adjustment.</param>
        /// <param name="offerAdjustment">The offer adjustment.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAdjustmentsFromQuote(decimal bidAdjustment, decimal offerAdjustment)
        {
            foreach (var position in Positions)
                position.SetAdjustmentsFromQuote(bidAdjustment, offerAdjustment);
        }

        /// <summary>
        /// Subscribes this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
            // Fast path: once subscribed, repeat calls return without taking the lock.
            if (_subscribed)
            {
                return;
            }

            // The flag is checked again under the lock because another thread may have set it
            // between the first check and acquiring the lock; without this second check two
            // callers could both go on to subscribe.
            lock (_subscriptionLock)
            {
                if (_subscribed)
                {
                    return;
                }                        
                // The flag is set inside the lock, so at most one caller sees it go from false to
                // true; that caller hears its positions' changes as the aggregate's own.
                _subscribed = true;
                foreach (var position in Positions)
                    position.ValueChanged += PositionOnValueChanged;
            }
        }

        /// <summary>
        /// Unsubscribes this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
            // Unlike Subscribe, there is no check outside the lock, so every call takes the lock.
            // Calling this when not subscribed only returns.
            lock (_subscriptionLock)
            {
                if (!_subscribed)
                {
                    return;
                }

                _subscribed = false;
                foreach (var position in Positions)
                    position.ValueChanged -= PositionOnValueChanged;
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call raises nothing when there are no handlers, instead of
            // throwing. CallerMemberName fills the name when a property setter calls this without
            // an argument.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Protected Methods

        #region Methods

        #region Private Methods

        /// <summary>
        /// Marketses the on value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="priceChange">The <see cref="PriceChange"/> instance containing the event data.</param>
        // ReSharper disable once UnusedParameter.Local
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarketOnValueChanged(object sender, PriceChange priceChange)
        {
        }

        /// <summary>
        /// Positions s the on value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PositionChange"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PositionOnValueChanged(object sender, IPositionChange e)
        {
            // Forwards a position's change as this aggregate's own PropertyChanged, reusing the
            // position's property name. Listeners therefore see position-level names, such as a
            // profit and loss change, raised by the aggregate.
            var valueChange = e;
            OnPropertyChanged(valueChange.PropertyName);
        }

        #endregion Private Methods

        #endregion
    

        /// <summary>
        /// Adds up the positions' amounts, in the currency of the first that has one; none yet, no amount.
        /// </summary>
        private Money Sum(Func<IPosition, Money> amount)
        {
            var amounts = Positions.Select(amount).Where(money => !money.IsEmpty).ToList();
            return amounts.Any() ? new Money(amounts.Sum(money => money.Value), amounts[0].Currency) : Money.Empty;
        }

        public IList<IPosition> GetBuyPositions()
        {
            return Positions.Where(position => position.Direction == Direction.Buy).ToList();
        }

        public IList<IPosition> GetSellPositions()
        {
            return Positions.Where(position => position.Direction == Direction.Sell).ToList();
        }
    }
}
