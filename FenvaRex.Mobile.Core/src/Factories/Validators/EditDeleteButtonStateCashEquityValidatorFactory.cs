using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.PresentationObjects;
using FluentValidation;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	/// <summary>
	/// Registered once and eagerly, not lazily.
	/// </summary>
	[SingleInstanceIoCRegistration(beRegisteredLazily: false)]
	public class EditDeleteButtonStateCashEquityValidatorFactory : IEditDeleteButtonStateCashEquityValidatorFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditDeleteButtonStateCashEquityValidatorFactory()
		{
		}

		/// <summary>
		/// The buttons are on for an order with no status or one accepted or open in the market; a pending order's request
		/// is still with the market maker, and a cancelled, rejected, closed or triggered order is done.
		/// </summary>
		public IValidator<IOrderPO> Create()
		{
			var validator = new InlineValidator<IOrderPO>();
			validator.RuleFor(po => po.Order.OrderStatus).Must(status => status is null or OrderStatus.Accepted or OrderStatus.Open);
			return validator;
		}
	}
}
