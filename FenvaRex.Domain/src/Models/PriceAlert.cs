/*
 * Tracks a price alert on one market. It holds the alert's own settings and refreshes price,
 * movement and distance values from the market's price. The first PropertyChanged listener makes
 * Subscribe attach a handler to the inherited ValueChanged, which hooks InvokeBaseChange to the
 * market, and the last listener to leave undoes this. A price change for this market builds a
 * PriceAlertChange in UpdateState. That snapshot is copied onto the properties, announced as a
 * Distance change, stored in LastValue, and then sent to ValueChanged handlers.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    internal class PriceAlert : SubscriptionWrapper<IMarket, PriceChange, PriceAlertChange>, IPriceAlert
    {
        /// <summary>
        /// Backs the custom PropertyChanged event; whether it is null decides when the alert
        /// subscribes and unsubscribes.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// The first listener subscribes the alert to its market's price changes; the last to leave unsubscribes it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var first = _propertyChanged == null;
                _propertyChanged += value;
                if (first)
                    Subscribe();
            }
            remove
            {
                var subscribed = _propertyChanged != null;
                _propertyChanged -= value;
                if (subscribed && _propertyChanged == null)
                    Unsubscribe();
            }
        }

        /// <summary>
        /// market is read before the body runs, to pass its subscription manager to the base, so a
        /// null market throws NullReferenceException here.
        /// </summary>
        public PriceAlert(int alertId, IMarket market, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(market.SubscriptionManager, taskFactory, subscriptionDelay)
        {
            AlertId = alertId;
            Market = market;
        }

        public int AlertId { get; }

        public IMarket Market { get; }

        /// <summary>
        /// Points the wrapper's hook at this alert's market, so Subscribe attaches InvokeBaseChange
        /// to Market.ValueChanged.
        /// </summary>
        protected override IMarket Entity => Market;

        /// <summary>
        /// Assigns the snapshot's price, movement, distance and origin values without raising
        /// PropertyChanged; UpdateState then raises one notification, for Distance only.
        /// </summary>
        private void UpdateProperties(PriceAlertChange change)
        {
            CurrentPrice = change.CurrentPrice;
            MarketBuyPrice = change.MarketBuyPrice;
            MarketSellPrice = change.MarketSellPrice;
            PriceMoved = change.PriceMoved;
            Distance = change.Distance;
            DistanceMoved = change.DistanceMoved;
            Origin = change.Origin;
        }

        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public AlertCriterion Criterion { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IFormattedDecimal FillRate { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// Both bounds read the single Criterion, so at most one of MinimumAlertValue and
        /// MaximumAlertValue is non-null; e.g. after MaximumAlertValue = 1.25 sets AtOrAbove and
        /// FillRate 1.25, this returns null and MaximumAlertValue returns 1.25.
        /// </summary>
        public IFormattedDecimal MinimumAlertValue
        {
            get => Criterion == AlertCriterion.AtOrBelow ? FillRate : null;
            set => SetLevel(AlertCriterion.AtOrBelow, value);
        }
        public IFormattedDecimal MaximumAlertValue
        {
            get => Criterion == AlertCriterion.AtOrAbove ? FillRate : null;
            set => SetLevel(AlertCriterion.AtOrAbove, value);
        }
        public AlertExpiry Expiry { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public DateTime? ExpiryDate { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string EmailAddress { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal CurrentPrice { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IFormattedDecimal MarketBuyPrice { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IFormattedDecimal MarketSellPrice { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public ValueMoved PriceMoved { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Origin Origin { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal Distance { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public ValueMoved DistanceMoved { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public AlertNotificationMethod? NotificationMethod { [MethodImpl(MethodImplOptions.NoInlining)] set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// A bound given makes it the alert's level on its side; no bound leaves the alert as it is.
        /// </summary>
        private void SetLevel(AlertCriterion criterion, IFormattedDecimal level)
        {
            if (level == null)
                return;

            Criterion = criterion;
            FillRate = level;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateState(AlertStateChange change)
        {
            // Raises PropertyChanged for the named property without changing any value here.
            OnPropertyChanged(change.PropertyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InvokeBaseChange(object sender, PriceChange priceChange)
        {
            // Changes for other markets do not affect the alert and leave LastValue as it was, but listeners are still
            // notified and get the earlier snapshot, or the default value if none was ever stored.
            if (priceChange.MarketId == Market.Id)
            {
                UpdateState(priceChange);
            }

            InvokeWrappedValueChange();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateState(PriceChange priceChange)
        {
            // Direction, criterion, fill rate and notification method are the alert's own; the
            // prices, how they moved and the distance from the fill rate come from the market's
            // price, which the change has just moved.
            var marketPrice = Market.MarketPrice;
            // No fill rate means no distance, which in turn makes DistanceMoved NoChange.
            var distance = FillRate == null ? null
                : marketPrice.CalculateDistanceAwayInPointsOrPips(FillRate.Value, marketPrice.GetPriceForDirection(Direction));
            // DistanceMoved compares the new distance with the Distance property, which still
            // holds the previous one because UpdateProperties runs afterwards: 12 then 15 gives
            // Up, 15 then 12 gives Down, and null or equal values give NoChange. CurrentPrice is
            // the buy price for Buy and the sell price otherwise.
            var change = new PriceAlertChange
            {
                Origin = priceChange.Origin,
                Direction = Direction,
                Criterion = Criterion,
                FillRate = FillRate,
                CurrentPrice = Direction == Direction.Buy ? marketPrice.AdjustedBuyPrice : marketPrice.AdjustedSellPrice,
                MarketBuyPrice = marketPrice.AdjustedBuyPrice,
                MarketSellPrice = marketPrice.AdjustedSellPrice,
                PriceMoved = marketPrice.GetPriceMoved(Direction),
                Distance = distance,
                DistanceMoved = distance == null || Distance == null || distance.Value == Distance.Value ? ValueMoved.NoChange
                    : distance.Value > Distance.Value ? ValueMoved.Up : ValueMoved.Down,
                NotificationMethod = NotificationMethod,
                Time = priceChange.TickDate
            };

            UpdateProperties(change);
            // Fires before LastValue is updated, so a PropertyChanged handler reading LastValue
            // still sees the previous snapshot.
            OnPropertyChanged(nameof(Distance));

            // Stored last, so the ValueChanged call that InvokeBaseChange makes next sends this
            // snapshot.
            base.LastValue = change;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {
            // Adding a handler to the wrapper's ValueChanged hooks InvokeBaseChange to the market
            // when no other handler is attached.
            ValueChanged += EmptyHandler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Unsubscribe()
        {
            // Removing it unhooks the market only if no other ValueChanged handler remains.
            ValueChanged -= EmptyHandler;
        }

        /// <summary>
        /// Only keeps a handler on ValueChanged; the work happens in InvokeBaseChange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmptyHandler(object sender, PriceAlertChange e)
        {

        }
    }
}
