using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Validators.Transaction;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Property;
using FenvaRex.Mobile.Core.Validators;
using FenvaRex.Mobile.Core.ViewModels;
using FluentValidation;
using FluentValidation.Results;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// What the order screen calls on its command builder, expiry factory, option changes, market and
    /// signal, and its validation.
    /// </summary>
    public static class OrderScreenExtensions
    {
        public static IMvxAsyncCommand Build(this IAsyncGuardedCommandBuilder builder) => builder.BuildCommand();

        /// <summary>
        /// The expiry option of a new order, starting at the expiry asked for.
        /// </summary>
        public static IOrderExpirationTypeOption Build(this IOrderExpirationTypeOptionFactory factory, TradeExpirationType expirationType) =>
            factory.CreateWithCancelledAndTimeOptions(
                expirationType == TradeExpirationType.GoodTillDate ? OrderApplicability.GoodTillDate : OrderApplicability.GoodTillCancelled,
                "OrderExpirationOptionTitle", null, true, false);

        extension(IOrderExpirationTypeOption option)
        {
            /// <summary>
            /// The name of the expiry picked.
            /// </summary>
            public string Text => option.Segments.TryGetValue(option.ExpiryType, out var text) ? text : null;
        }

        extension(OptionChangedEventArgs e)
        {
            public OptionChangedEventType Type => e.OptionName switch
            {
                TransactionOptionProperties.Quantity => OptionChangedEventType.Quantity,
                TransactionOptionProperties.Price => OptionChangedEventType.Price,
                _ => OptionChangedEventType.Other
            };
        }

        extension(FenvaRex.Domain.Models.Interfaces.IMarket market)
        {
            public decimal? Bid => market.MarketPrice?.SellPrice;

            public decimal? Offer => market.MarketPrice?.BuyPrice;
        }

        /// <summary>
        /// The order takes the signal's trigger price as its price.
        /// </summary>
        public static void MapToOrderOption(this ISmartSignalPO signal, OrderTransactionOptions options)
        {
            if (signal.TriggerPrice != null)
                options.GoodAmountOption.Price = signal.TriggerPrice.Value;
        }

        /// <summary>
        /// The order validator's failures for the screen's order (its quantity within the market's bounds, its price above
        /// zero and far enough from the market's price).
        /// </summary>
        public static IList<ValidationFailure> ValidateOrder(this OrderViewModel order)
        {
            if (order.MarketPO == null)
                return new List<ValidationFailure>();

            return new OrderValidator(order, order.LocalizationProvider)
                .Validate(new ValidationContext<FenvaRex.Domain.Interfaces.Validators.IOrderProperties>(order)).Errors;
        }
    }
}
