using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FluentValidation;

namespace FenvaRex.Mobile.Shared.Infrastructure.Validation
{
    /// <summary>
    /// What the trade validators read of their rules, texts, stop/limit properties and market, in this tree's terms: a stop or
    /// limit's price is its option's price value, its reference the order's price (else the market's price to close at),
    /// its tolerance the market's minimum distance at that reference.
    /// </summary>
    public static class ValidationExtensions
    {
        /// <summary>
        /// The amount must be known: a missing amount (no quantity or no price to value it at) is the error.
        /// </summary>
        public static IRuleBuilderOptions<T, decimal?> MustNotBeError<T>(this IRuleBuilder<T, decimal?> ruleBuilder) =>
            ruleBuilder.Must(amount => amount.HasValue);

        /// <summary>
        /// The rule's display name, which is its failures' text where the rule has no message of its own.
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> WithDisplayName<T, TProperty>(this IRuleBuilderOptions<T, TProperty> ruleBuilder,
            System.Func<string> displayName) =>
            ruleBuilder.WithName(_ => displayName());

        /// <summary>
        /// The failure carries the text the function gives when it is made, as its custom state.
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> WithAdditionalData<T, TProperty>(this IRuleBuilderOptions<T, TProperty> ruleBuilder,
            System.Func<string> additionalData) =>
            ruleBuilder.WithState(_ => additionalData());

        /// <summary>
        /// Entered: a value is there.
        /// </summary>
        public static bool IsPopulated(this decimal? value) => value.HasValue;

        /// <summary>
        /// The key's text with each "{name}" placeholder filled with its value.
        /// </summary>
        public static string Get(this ILocalizationProvider localizationProvider, string key, params KeyValuePair<string, decimal>[] values) =>
            values.Aggregate(localizationProvider[key], (text, value) => text.Replace("{" + value.Key + "}", value.Value.ToString()));

        extension(IStopLimitProperties properties)
        {
            public bool IsBuy => properties.Direction == Direction.Buy;

            /// <summary>
            /// The order's price, else the market's price the position closes at (the other side's).
            /// </summary>
            public decimal? Reference => properties.OrderPrice
                ?? (properties.Market is { HasPrice: true } market
                    ? market.GetPriceForDirection(properties.IsBuy ? Direction.Sell : Direction.Buy)
                    : null);

            public decimal? Tolerance => properties.Reference is decimal reference && properties.Market != null
                ? properties.Market.CalculateMinDistanceValue(reference, properties.Guaranteed)
                : null;
        }

        extension(IStopLossProperties properties)
        {
            public decimal? StopPrice => (properties as ISelectableTransactionLimitOption)?.PriceValue;

            public decimal? DealReference => properties.Reference;

            public decimal? TrailingStopDistance => (properties as ITrailingStopTransactionOption)?.TrailingStopDistance;

            public decimal? CurrentBid => properties.Market?.BidPrice;
        }

        extension(ITakeProfitProperties properties)
        {
            public decimal? LimitPrice => (properties as ISelectableTransactionLimitOption)?.PriceValue;

            public decimal? StakeReference => properties.Reference;
        }

        extension(IMarket market)
        {
            /// <summary>
            /// Stops and limits are placed on a market that is priced (its quote has come).
            /// </summary>
            public bool MarketAllowsTradeStopStop => market.HasPrice;

            public bool MarketAllowsTradeStopLimit => market.HasPrice;

            public int MarketId => market.Id;

            /// <summary>
            /// The market's quote: its offer less its bid.
            /// </summary>
            public decimal Spread => (market.OfferPrice ?? 0m) - (market.BidPrice ?? 0m);

            public string PriceZeroMessage => LocalizationProviderLocator.LocalizationProvider?["PriceZero"];
        }
    }
}
