using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Misc.Translatables;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts
{
    /// <summary>
    /// One alert row. It listens to its domain alert while subscribed so that the distance text can
    /// follow price updates.
    /// </summary>
    public class PriceAlertPO : SubscriptionPOBase, IPriceAlertPO
    {
        private readonly IFormattedTextFactory _formattedTextFactory;
        private readonly IPriceAlert _priceAlert;
        private readonly bool _shouldShowMarketName;

        private IMvxCommand<IPriceAlertPO> _deletePriceAlertSwipeMenuCommand;
        private IMvxCommand<IPriceAlertPO> _deletePriceAlertFullSwipeCommand;

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public FormattedText MarketNameFormatted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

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

        public int AlertId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public AlertExpiry Expiry { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public DateTime? ExpiryDate { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public AlertCriterion Criteria { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public FormattedText PriceFormatted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public string Distance { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public bool ShouldShowMarketName { [MethodImpl(MethodImplOptions.NoInlining)] get => _shouldShowMarketName; }

        private string WaitingForDistance { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Subscribe and Unsubscribe must be called in pairs. Otherwise the domain alert keeps this
        /// row alive through the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Subscribe()
        {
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
            if (e.PropertyName.Equals(nameof(_priceAlert.DistancePips)) is false)
            {
                return;
            }

            var translatedNoValueText = Translate(TranslatableMap.Get(Translatables.PriceAlertsPage.no_distance_value));
            var translatedPipsText = Translate(TranslatableMap.Get(Translatables.PriceAlertsPage.pips));

            // With a known distance the text is the pip count plus the translated unit, for
            // example 12 becomes "12 pips". Otherwise it is the translated no-value text.
            var distanceText = _priceAlert.DistanceIsKnown
                ? $"{_priceAlert.DistancePips.Value} {translatedPipsText}"
                : translatedNoValueText;

            _formattedTextFactory.NewFormattedTextStringFromValue(distanceText);
        }
    }
}
