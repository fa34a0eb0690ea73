using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FluentValidation;
using FluentValidation.Internal;

namespace FenvaRex.Mobile.Core.Commands.PriceAlerts
{
    /// <summary>
    /// What was done to a price alert, as the notification payload names it.
    /// </summary>
    public enum ActionType
    {
        Created,
        Updated
    }

    /// <summary>
    /// The decimal places an alert's level keeps.
    /// </summary>
    public enum PricePrecisionAppropriateForPriceAlerts
    {
        DecimalPlaces = 5
    }

    /// <summary>
    /// A price alert as the notification payload carries it.
    /// </summary>
    public record MobileSharedPriceAlert(string Action, int AlertId, int MarketId, string MarketName, decimal? Level, bool Rising, DateTime? ExpiryDate);

    public static class PriceAlertSharingExtensions
    {
        /// <summary>
        /// Validates with the given options and throws a ValidationException on a failure.
        /// </summary>
        public static System.Threading.Tasks.Task ValidateAndThrowAsync<T>(this IValidator<T> validator, T instance, Action<ValidationStrategy<T>> options) =>
            validator.ValidateAsync(instance, strategy =>
            {
                options(strategy);
                strategy.ThrowOnFailures();
            });

        public static MobileSharedPriceAlert ToMobileShared(this IPriceAlert priceAlert, string action) =>
            new MobileSharedPriceAlert(action, priceAlert.AlertId, priceAlert.Market?.Id ?? 0, priceAlert.Market?.Name,
                priceAlert.FillRate?.Value, priceAlert.Criterion == AlertCriterion.AtOrAbove, priceAlert.ExpiryDate);

        /// <summary>
        /// The object's public properties by their camel-case names.
        /// </summary>
        public static Dictionary<string, object> ToCamelCaseObjectDictionary(this object value) =>
            value.GetType().GetProperties()
                 .ToDictionary(property => char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1), property => property.GetValue(value));

        /// <summary>
        /// The value cut (not rounded) to the given decimal places; no value gives none.
        /// </summary>
        public static IFormattedDecimal BuildTruncated(this IFormattedDecimalFactory formattedDecimalFactory, decimal? value, int decimalPlaces)
        {
            if (value == null)
                return null;

            var scale = (decimal)Math.Pow(10, decimalPlaces);
            return formattedDecimalFactory.Create(Math.Truncate(value.Value * scale) / scale, decimalPlaces, true);
        }
    }
}
