using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Values;
using System;

namespace FenvaRex.Domain.Models
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.EventArguments;
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Enums;

    /// <summary>
    /// The debugger shows each market as its name followed by its Id, so markets can be told apart
    /// in watch windows.
    /// </summary>
    [DebuggerDisplay("{Name} - {Id}")]
    public class Market : Subscription<IMarket, PriceChange>, IMarket, IDataListener<MarketPrice>
    {
        event EventHandler<MarketPriceEventArgs> _marketPriceChanged;
        /// <summary>
        /// Uses explicit add and remove accessors rather than a field-like event, so subscribing
        /// and unsubscribing run only the code in these accessors.
        /// </summary>
        public event EventHandler<MarketPriceEventArgs> MarketPriceChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {

            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {

            }
        }

        /// <summary>
        /// Every property here has a private setter, so its value can change only from inside
        /// Market; outside code reads it but cannot assign it.
        /// </summary>
        public string Name { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal BetPer { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public int PointFactorDivisor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// Nullable, so a market may carry no decimal-place setting; callers must handle null
        /// before formatting prices.
        /// </summary>
        public int? PriceDecimalPlaces { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public string MarketUnderlyingTypeName { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public MarketUnderlyingType MarketUnderlyingType { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public MarketSettingsType MarketSettingsType { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public int? Weighting { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// The margin factor and its minimum and maximum are all nullable, so any of them may be
        /// absent independently.
        /// </summary>
        public decimal? MarginFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? MinMarginFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? MaxMarginFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public FenvaRex.Domain.Enums.DistanceUnits MarginFactorUnits { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? WebMinSize { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? MaxSize { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? MaxLongSize { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? MaxShortSize { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal QuantityConversionFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal TrailingStopConversionFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public DateTime? ExpiryUtc { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public int MarketCurrencyId { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? GuaranteedOrderPremium { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? GuaranteedOrderMinDistance { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public FenvaRex.Domain.Enums.OrderPremiumUnits GuaranteedOrderPremiumUnits { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public FenvaRex.Domain.Enums.DistanceUnits GuaranteedMinDistanceUnits { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public bool AllowGuaranteedOrders { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public bool AllowRollover { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public Nullable<decimal> MinDistance { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? PriceTolerance { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public bool IsDMA { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public int? FractionalPipSuperscriptIndex { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public FenvaRex.Domain.Enums.DistanceUnits MinDistanceUnits { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public MarketType MarketType { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public bool IsSpotFX { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public bool IsKnockout { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public IMarketKnockout Knockout { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public int KnockoutLevelDecimalPlaces { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? IncrementSize { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public int ExchangeId { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public string ExchangeName { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// Bid and offer are nullable, so either side can be missing; check both before computing a
        /// spread or mid price.
        /// </summary>
        public decimal? BidPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? OfferPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public string IdentifierCode { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState? MarketState { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// The Original values are kept alongside BetPer and the conversion factors, and are
        /// nullable unlike the current values they sit beside.
        /// </summary>
        public decimal? OriginalBetPer { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? OriginalQuantityConversionFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public decimal? OriginalTrailingStopConversionFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public int QuantityDecimalPlaces { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }

        /// <summary>
        /// Marked obsolete: new code should set the adjustment through
        /// MarketPrice.AdjustPriceValue. The property is write-only, so the value cannot be read
        /// back here.
        /// </summary>
        [Obsolete("Consider usage of MarketPrice.AdjustPriceValue property.")]
        public decimal AdjustPriceValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        /// <summary>
        /// Takes a nullable tolerance, so null is an accepted argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePriceTolerance(decimal? priceTolerance)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(IMarket market)
        {

        }

        /// <summary>
        /// Pairs with StopListening; the callback receives each MarketPrice change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ListenForChanges(Action<MarketPrice> onDataChanged)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopListening()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FakeOnPriceChanged(object sender, PriceChange change)
        {
        }
    }
}
