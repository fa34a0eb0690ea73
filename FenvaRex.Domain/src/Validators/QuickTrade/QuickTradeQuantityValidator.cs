/*
 * Checks a quick-trade quantity without a direction. The quantity must meet the market's minimum
 * order quantity, and must not exceed the smaller of the market's buy and sell maximum limits. A
 * missing value fails with an empty message. A too-small value reports TooLow, and a too-large one
 * reports TooHigh.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FluentValidation;
#nullable enable

namespace FenvaRex.Domain.Validators.QuickTrade
{
   public class QuickTradeQuantityValidator<T> : AboveAndBelowValidatorBase<T, decimal?> where T : IQuickTradeProperties
    {
        private readonly IQuickTradeProperties _properties;

        public override string Name => "QuickTradeQuantityValidator";

        public QuickTradeQuantityValidator(IQuickTradeProperties quickTradeProperties, Func<string> tooLow, Func<string> tooHigh) : base(tooLow, tooHigh, null)
        {
            _properties = quickTradeProperties;
        }

        public override bool IsValid(ValidationContext<T> context, decimal? value)
        {
            if (!value.HasValue)
            {
                SetMessage(string.Empty, context);
                return false;
            }
            var quantity = value.Value;
            // The minimum is checked before the maximum, so a value failing both reports TooLow.
            if (!_properties.Market.SatisfiesMinimumQuantityForOrder(quantity))
            {
                SetMessage(TooLow?.Invoke(), context);
                return false;
            }
            // Taking the smaller limit means the quantity fits in either direction. With a buy
            // limit of 500 and a sell limit of 300, the maximum is 300, so 400 fails and 300
            // passes.
            var maxQuantity = Math.Min(_properties.Market.GetMaxLimitForDirection(Direction.Buy), _properties.Market.GetMaxLimitForDirection(Direction.Sell));
            if (quantity > maxQuantity)
            {
                SetMessage(TooHigh?.Invoke(), context);
                return false;
            }

            return true;
        }
    }
}
