/*
 * Builds stop-loss and take-profit validators that choose between an order-based and a trade-based
 * price check each time they validate. Error texts are read from localization when they are
 * needed.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Validators.Base;
using FenvaRex.Domain.Validators.Order;
using FenvaRex.Domain.Validators.Trade;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FluentValidation;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	/// <summary>
	/// A stop or limit on an order is checked against the order's price, one on a trade or position
	/// against the market's closing price; both keep the market's minimum distance.
	/// </summary>
	[SingleInstanceIoCRegistration(false)]
	public class StopLimitValidatorFactory : IStopLossValidatorFactory, ITakeProfitValidatorFactory
	{
		/// <summary>
		/// Read each time a message callback runs, so messages follow the current language.
		/// </summary>
		private readonly ILocalizationProvider _localizationProvider;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StopLimitValidatorFactory(ILocalizationProvider localizationProvider)
		{
			_localizationProvider = localizationProvider;
		}

		/// <summary>
		/// Both candidate validators share the same properties source and the same three message
		/// callbacks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IValidator Create(TransactionMode mode, Func<IStopLossProperties> stopLossProperties) =>
			Create(new OrderStopValidator<IStopLossProperties>(stopLossProperties, TooLow, TooHigh, Zero),
				new TradeStopValidator<IStopLossProperties>(stopLossProperties, TooLow, TooHigh, Zero));

		/// <summary>
		/// Same as the stop-loss method, but with limit validators.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IValidator Create(TransactionMode mode, Func<ITakeProfitProperties> takeProfitProperties) =>
			Create(new OrderLimitValidator<ITakeProfitProperties>(takeProfitProperties, TooLow, TooHigh, Zero),
				new TradeLimitValidator<ITakeProfitProperties>(takeProfitProperties, TooLow, TooHigh, Zero));

		/// <summary>
		/// The constraint on T makes OrderPrice readable for choosing the branch.
		/// </summary>
		private static IValidator Create<T>(PropertyValidatorBase<T, decimal?> onOrder, PropertyValidatorBase<T, decimal?> onTrade) where T : IStopLimitProperties
		{
			var validator = new InlineValidator<T>();
			// The condition is checked on each validated instance. For example, OrderPrice 100
			// uses onOrder, and a null OrderPrice uses onTrade. The instance must also implement
			// ISelectableTransactionLimitOption, or the cast throws InvalidCastException.
			validator.When(p => p.OrderPrice.HasValue, () => validator.RuleFor(p => ((ISelectableTransactionLimitOption)p).PriceValue).SetValidator(onOrder))
				.Otherwise(() => validator.RuleFor(p => ((ISelectableTransactionLimitOption)p).PriceValue).SetValidator(onTrade));
			return validator;
		}

		/// <summary>
		/// TooLow, TooHigh and Zero are passed as callbacks rather than strings, so the lookup
		/// happens when a rule fails.
		/// </summary>
		private string TooLow() => _localizationProvider["PriceErrorTooLow"];

		private string TooHigh() => _localizationProvider["PriceErrorTooHigh"];

		private string Zero() => _localizationProvider["PriceZero"];
	}
}
