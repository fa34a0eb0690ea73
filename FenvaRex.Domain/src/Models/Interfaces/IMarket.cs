/*
 * Describes a tradable market and its live price. It combines a subscription to PriceChange
 * values, change raising, equivalence comparison, spread data, updating from another IMarket and
 * listening for MarketPrice data. New prices come in through UpdateMarketPrice and are announced
 * through events such as PropertyChanged. The remaining properties give the market's limits,
 * margin, guaranteed-order, knockout and schedule settings. The methods check quantities and
 * prices, or derive prices, fees and distances, for a direction.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Interfaces.Features;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Values;
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
	public interface IMarket : ISubscription<IMarket, PriceChange>,
		IValueChangedRiser<PriceChange>,
		ISubscriptionEquivalentComparer<IMarket>,
		ISpreadMarket,
        IUpdateable<IMarket>,
		IDataListener<MarketPrice>
	{
        event EventHandler<MarketPriceEventArgs> MarketPriceChanged;
        /// <summary>
        /// Raised with InstrumentPriceEntity.BidName and OfferName when the market's price changes.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		int Id { get; }
		string Name { get; }
		MarketPrice MarketPrice { get; }

		/// <summary>
		/// Midpoint of the buy and sell prices: buy 101.2 and sell 100.8 give (101.2 + 100.8) / 2 =
		/// 101.0. It is null when no MarketPrice is set. As a default interface member it is
		/// reached only through an IMarket reference, unless an implementer declares its own.
		/// </summary>
		decimal? LastPrice => MarketPrice == null ? null : (MarketPrice.BuyPrice + MarketPrice.SellPrice) / 2;

		/// <summary>
		/// Takes the price a live observer hands the market.
		/// </summary>
		void UpdateMarketPrice(MarketPrice marketPrice);
		Domain.Enums.MarketSettingsType MarketSettingsType { get; }
		int? Weighting { get; }

		decimal? MarginFactor { get; }
		decimal? MinMarginFactor { get; }
		decimal? MaxMarginFactor { get; }

		/// <summary>
		/// Unit for MarginFactor. Like MinDistance, GuaranteedOrderPremium and
		/// GuaranteedOrderMinDistance, the factor is a bare number whose unit comes from a separate
		/// enum property.
		/// </summary>
		Domain.Enums.DistanceUnits MarginFactorUnits { get; }
		decimal? WebMinSize { get; }
		decimal? MaxSize { get; }
		decimal? MaxLongSize { get; }
		decimal? MaxShortSize { get; }
		decimal QuantityConversionFactor { get; }
		decimal TrailingStopConversionFactor { get; }
        DateTime? ExpiryUtc { get; }
		int MarketCurrencyId { get; }

		int? CorporateActionId { get; }

		decimal? GuaranteedOrderPremium { get; }
		decimal? GuaranteedOrderMinDistance { get; }
		/// <summary>
		/// Range allowed for limit orders, from the market information; null when the market gives none.
		/// </summary>
		decimal? LimitOrderRange { get; }
		Domain.Enums.OrderPremiumUnits GuaranteedOrderPremiumUnits { get; }
		Domain.Enums.DistanceUnits GuaranteedMinDistanceUnits { get; }

		bool AllowGuaranteedOrders { get; }

		bool AllowRollover { get; }

		decimal? MinDistance { get; }
		Domain.Enums.DistanceUnits MinDistanceUnits { get; }
		Domain.Enums.MarketType MarketType { get; }
		bool HasPrice { get; }
		int QuantityDecimalPlaces { get; }
		decimal? PriceTolerance { get; }

		bool IsDMA { get; }
		bool IsSpotFX { get; }

		bool IsKnockout { get; }
		IMarketKnockout Knockout { get; }

		decimal? IncrementSize { get; }
		string MarketUnderlyingTypeName { get; }
		int? FractionalPipSuperscriptIndex { get; }
		int KnockoutLevelDecimalPlaces { get; }
		/// <summary>
		/// Both price getters are obsolete in favour of MarketPrice, whose buy and sell prices also
		/// feed LastPrice.
		/// </summary>
		[Obsolete("Use MarketPrice instead.")]
		decimal? BidPrice { get; }
		[Obsolete("Use MarketPrice instead.")]
		decimal? OfferPrice { get; }
		string IdentifierCode { get; }
		MarketState? MarketState { get; }
		decimal? OriginalBetPer { get; }
		decimal? OriginalQuantityConversionFactor { get; }
		decimal? OriginalTrailingStopConversionFactor { get; }

		int ExchangeId { get; }
		string ExchangeName { get; }

		DateTime? TradingStartTimeUtc { get; }
		DateTime? TradingEndTimeUtc { get; }

		IList<ITradingDayTimes> MarketPricingTimes { get; }
		IList<ITradingDayTimes> MarketBreakTimes { get; }
		/// <summary>
		/// Setter only, so a value written here cannot be read back through this interface.
		/// </summary>
		[Obsolete("Consider usage of MarketPrice.SetAdjustmentsToPricing method.")]
        decimal AdjustPriceValue { set; }

		/// <summary>
		/// Checks a quantity or price against this market's limits; the max-quantity and
		/// order-price checks depend on the direction.
		/// </summary>
		bool SatisfiesMinimumQuantityForOrder(decimal quantity);
		decimal GetMaxLimitForDirection(Domain.Enums.Direction direction);
		bool SatisfiesMaxQuantityForDirection(decimal quantity, Domain.Enums.Direction direction);
		bool SatisfiesOrderPriceForDirection(decimal price, Domain.Enums.Direction direction);
		/// <summary>
		/// Only the direction is required. knockoutLevel defaults to null and the sell-only flag to
		/// false, so callers without a knockout pass the direction alone.
		/// </summary>
		decimal GetPriceForDirection(Domain.Enums.Direction direction, decimal? knockoutLevel = null, bool calculateKnockoutPriceForSellDirectionOnly = false);
		decimal GetFeesForDirection(Domain.Enums.Direction direction);
		decimal CalculateMinDistanceValue(decimal price, bool isGuaranteed = false);
		Domain.Enums.KnockoutMarketType GetKnockoutMarketType();
		void UpdatePriceTolerance(decimal? priceTolerance);
	}
}
