using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FluentValidation;

namespace FenvaRex.Mobile.Core.Factories.Validators
{
	/// <summary>
	/// The rules of a close on the close-position screen: a quantity above zero and no more than the positions hold.
	/// </summary>
	public class ClosePositionValidatorFactory : IClosePositionValidatorFactory
	{
		public IValidator Create()
		{
			var validator = new InlineValidator<IClosePositionViewModel>();
			validator.RuleFor(screen => screen.QuantityToClose)
				.NotNull()
				.GreaterThan(0m)
				.Must((screen, quantity) => screen.PositionsAggregate == null || quantity <= screen.PositionsAggregate.Quantity.Value);
			return validator;
		}
	}
}
