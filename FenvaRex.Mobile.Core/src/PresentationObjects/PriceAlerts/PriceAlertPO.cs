/*
 * Wraps one domain price alert as a list row: the market, id, direction, expiry, criterion and
 * fill rate are read straight from the alert, and the price and market name are formatted again on
 * every read. Distance is the only value the row stores. The constructor fills it once, and while
 * the row is subscribed every Distance change on the alert recomputes it. The two delete commands
 * are only stored here; whoever builds the row assigns them.
 */
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts
{
    /// <summary>
    /// One alert row. It listens to its domain alert while subscribed so that the distance text can
    /// follow price updates.
    /// </summary>
    public class PriceAlertPO : SubscriptionPOBase, IPriceAlertPO
    {
        /// <summary>
        /// Used on each read of PriceFormatted, so the factory must stay usable for the row's whole
        /// life.
        /// </summary>
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IPriceAlert _priceAlert;
        private readonly bool _shouldShowMarketName;

        private IMvxCommand<IPriceAlertPO> _deletePriceAlertSwipeMenuCommand;
        private IMvxCommand<IPriceAlertPO> _deletePriceAlertFullSwipeCommand;
        /// <summary>
        /// Backing field for Distance; it is written only through SetProperty in the change
        /// handler.
        /// </summary>
        private string _distance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertPO(IPriceAlert priceAlert, IFormattedTextFactory formattedTextFactory, bool shouldShowMarketName)
        {
            _priceAlert = priceAlert;
            _formattedTextFactory = formattedTextFactory;
            _shouldShowMarketName = shouldShowMarketName;
            // Calling the handler directly with a "Distance" event fills the text before any
            // subscription exists, so a row that is never subscribed still shows a value;
            // nameof(_priceAlert.Distance) gives "Distance", the name the handler checks for.
            OnPriceAlertPropertyChanged(this, new PropertyChangedEventArgs(nameof(_priceAlert.Distance)));
        }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert.Market; }

        /// <summary>
        /// Builds a new FormattedText on each read and dereferences Market, so the alert's market
        /// must not be null.
        /// </summary>
        public FormattedText MarketNameFormatted { [MethodImpl(MethodImplOptions.NoInlining)] get => new FormattedText(Market.Name, LabelStyle.Default); }

        public IMvxCommand<IPriceAlertPO> DeletePriceAlertSwipeMenuCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _deletePriceAlertSwipeMenuCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _deletePriceAlertSwipeMenuCommand = value;
        }

        public IMvxCommand<IPriceAlertPO> DeletePriceAlertFullSwipeCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _deletePriceAlertFullSwipeCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _deletePriceAlertFullSwipeCommand = value;
        }

        public IPriceAlert PriceAlert { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert; }

        public int AlertId { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert.AlertId; }

        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert.Direction; }

        public AlertExpiry Expiry { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert.Expiry; }

        public DateTime? ExpiryDate { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert.ExpiryDate; }

        public AlertCriterion Criteria { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert.Criterion; }

        public IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get => _priceAlert.FillRate; }

        /// <summary>
        /// Always passes ValueMoved.NoChange, so the row's price is formatted as unmoved whatever
        /// the last tick did.
        /// </summary>
        public FormattedText PriceFormatted { [MethodImpl(MethodImplOptions.NoInlining)] get => _formattedTextFactory.GetFormattedText(Price, ValueMoved.NoChange); }

        /// <summary>
        /// Has no setter; it changes only when the handler runs, either from the constructor or
        /// from an alert event.
        /// </summary>
        public string Distance { [MethodImpl(MethodImplOptions.NoInlining)] get => _distance; }

        public bool ShouldShowMarketName { [MethodImpl(MethodImplOptions.NoInlining)] get => _shouldShowMarketName; }

        /// <summary>
        /// A fixed "-" that is not looked up through LocalizationProvider; it matches
        /// PresentationObjectsHelper.NotSettedString.
        /// </summary>
        private string WaitingForDistance { [MethodImpl(MethodImplOptions.NoInlining)] get => "-"; }

        /// <summary>
        /// Subscribe and Unsubscribe must be called in pairs. Otherwise the domain alert keeps this
        /// row alive through the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Subscribe()
        {
            // Each += adds another handler, so a second Subscribe without an Unsubscribe in
            // between makes every alert change run the handler twice.
            _priceAlert.PropertyChanged += OnPriceAlertPropertyChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Unsubscribe()
        {
            _priceAlert.PropertyChanged -= OnPriceAlertPropertyChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPriceAlertPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only distance changes matter here, and every other property change is ignored.
            if (e.PropertyName.Equals(nameof(_priceAlert.Distance)) is false)
            {
                return;
            }

            var translatedNoValueText = WaitingForDistance;
            // Read again on every Distance change. If LocalizationProvider is null the unit is
            // empty, so a distance of 12 shows as "12 ".
            var translatedPipsText = LocalizationProvider?["Pips"];

            // With a known distance the text is the pip count plus the translated unit, for
            // example 12 becomes "12 pips". Otherwise it is the translated no-value text.
            var distanceText = _priceAlert.Distance != null
                ? $"{_priceAlert.Distance.Value} {translatedPipsText}"
                : translatedNoValueText;

            // The name is passed explicitly as "Distance", so listeners see the public property's
            // name rather than the field's.
            SetProperty(ref _distance, distanceText, nameof(Distance));
        }
    }
}
